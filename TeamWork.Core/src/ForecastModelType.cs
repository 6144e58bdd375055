/*
 * Forecast model kinds, with explicit values 0 to 3.
 */
namespace TeamWork.Core
{
    public enum ForecastModelType
    {
        FeedToSeries = 0,
        SeriesToSeries = 1,
        SeriesToHeadcount = 2,
        DirectToSchedule = 3
    }
}
