namespace Chart2DControl.Models
{
    public enum LinePatternEnum
    {
        Solid = 1,
        Dash = 2,
        Dash2 = 3,
        Dot = 4,
        DashDot = 5,
        DashDot2 = 6,
        None = 7
    }

    public enum XAxisFormatEnum
    {
        Auto,
        None,
        Numeric,
        Seconds,
        Hours,
        Days,
        Months,
        Date
    }

    /// <summary>
    /// What a drag on the chart does: select a range and show its results, move the view, or
    /// nothing.
    /// </summary>
    public enum ToolMode
    {
        Results,
        Hand,
        None
    }

    public enum AlarmVisibleEvent
    {
        YLow,
        YHigh,
        Y2Low,
        Y2HIgh,
        YLow2,
        YHigh2,
        Y2Low2,
        Y2High2
    }

    public enum EventEnum
    {
        None = 0,
        Snap = 1
    }

    /// <summary>
    /// Application.Current.Properties keys shared with the program that shows the chart.
    /// </summary>
    public static class EnumConfigKeys
    {
        public const string SubTestType = "StatisticMod";
        public const string StatePercentage = "StatePercentage";
    }

    public static class AppArguments
    {
        public const string app_isLoadingLog = "isLoadingLog";
        public const string app_currLoadedFileName = "filenames";
        public const string app_showStats = "StatisticsOn";
        public const string app_selectedStatsGroup = "StatisticsGroup";
        public const string app_arrayOfStatsToShow = "StatisticsComplete";
        public const string app_previewType = "SaveImage";
        public const string app_previewPath = "ImgSource";
        public const string app_printPreviewIsClosed = "printpreview_done";
    }

    public static class FixedResource
    {
        public const string HeaderTimeRange = "DateRange";
        // The view's start and end, which the date range dialog presets itself to.
        public const int StartTime = 350;
        public const int EndTime = 351;
        public const string ShowHeaderTimeRange = "ShowHeaderTimeRange";
    }
}
