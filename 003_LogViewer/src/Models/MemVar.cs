namespace LogViewer.Models
{
    /// <summary>
    /// Application.Current.Properties keys of the open log, shared with MainView and the chart
    /// control under the names they read.
    /// </summary>
    public static class MemVar
    {
        public const string isdiscrete = "isdiscrete";
        public const string discretestate = "discretestate";
        public const string densedata = "densedata";
        public const string eventtype = "StatisticMod";
        public const string fullcontent = "fullcontent";
        public const string content = "content";
        public const string comments = "comments";
        public const string warning = "warning";
        public const string error = "error";
        public const string collength = "seriesidxs";
        public const string comPos = "commentsindex";
        public const string ifsave = "dirty";
        public const string filenames = "filenames";
    }
}
