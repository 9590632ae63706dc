/*
 * Hosts series lines as visuals kept in its own list, placed ahead of the Canvas's ordinary
 * children. The visual-tree count and index lookup report the list first, then the base children
 * shifted by its length. AddVisual and DeleteVisual keep that list and the visual and logical
 * trees in step.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace Chart2DControl.Models
{
    /// <summary>
    /// A canvas that hosts the series lines as DrawingVisuals, which draw much faster than one
    /// Polyline element per series.
    /// </summary>
    public class DrawingCanvas : Canvas
    {
        private readonly List<Visual> visuals = new List<Visual>();

        protected override int VisualChildrenCount
        {
            get { return visuals.Count + base.VisualChildrenCount; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < visuals.Count)
            {
                return visuals[index];
            }
            // Shifts the index past the list; with 3 visuals, index 3 returns base child 0.
            return base.GetVisualChild(index - visuals.Count);
        }

        public void AddVisual(Visual visual)
        {
            visuals.Add(visual);
            AddVisualChild(visual);
            AddLogicalChild(visual);
        }

        public void DeleteVisual(Visual visual)
        {
            // A null visual, or one not added here, leaves both trees untouched.
            if (visual != null && visuals.Remove(visual))
            {
                RemoveVisualChild(visual);
                RemoveLogicalChild(visual);
            }
        }
    }
}
