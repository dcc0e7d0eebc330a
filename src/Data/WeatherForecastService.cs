/*
 * Declares an empty class that holds no state and defines no members.
 */
namespace Lorrilor.Data;

public class WeatherForecastService
{
}
