namespace Chart2DControl.ViewModels
{
    /// <summary>
    /// Zoom entry is an activation zoom record that stores the state of the zoom on SDS so that it
    /// can return to the state before a certain step.
    /// </summary>
    public struct ZoomRestoreEntry
    {
        /// <summary>
        /// xMin stores the minimum zoom on the x-Axis
        /// </summary>
        public double xMin;
        /// <summary>
        /// xMax stores the max zoom on the x-Axis of the chart
        /// </summary>
        public double xMax;
        /// <summary>
        /// yMin stores the min y zoom on the chart
        /// </summary>
        public double yMin;
        /// <summary>
        /// yMax stores the max y zoom on the chart
        /// </summary>
        public double yMax;
        /// <summary>
        /// y2Min stores the min yMet zoom on the chart
        /// </summary>
        public double y2Min;
        /// <summary>
        /// y2Max stores the max yMet zoom on the chart
        /// </summary>
        public double y2Max;
        /// <summary>
        /// Zoom Entry constructor sets all values of the zoom entry.
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="yMin"></param>
        /// <param name="yMax"></param>
        /// <param name="y2Min"></param>
        /// <param name="y2Max"></param>
        public ZoomRestoreEntry(double xMin, double xMax, double yMin, double yMax, double y2Min, double y2Max)
        {
            this.xMin = xMin;
            this.xMax = xMax;
            this.yMin = yMin;
            this.yMax = yMax;
            this.y2Min = y2Min;
            this.y2Max = y2Max;
        }
    }
}
