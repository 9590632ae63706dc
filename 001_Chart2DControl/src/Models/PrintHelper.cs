/*
 * Keeps one shared print manager in a static field; Print forwards to it with an empty string and
 * does nothing while none is assigned.
 */
using System.Printing;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Annotations.Storage;
using System.Windows.Annotations;
using System.Windows.Threading;

using EditingCommands = System.Windows.Documents.EditingCommands;

using System.Windows.Ink;

namespace Chart2DControl.Models
{
    public static class PrintHelper
    {
        /// <summary>
        /// Static and public, so one manager serves the whole process and must be set before Print
        /// has any effect.
        /// </summary>
        public static IPrintManager m_printManager = null;

  
        public static void Print()
        {
            if (m_printManager != null)
            {
                m_printManager.Print("");
            }
            
        }

    }
}
