/*
 * Carries two flags, the check states for a group panel and a find panel, fixed at construction,
 * to the handlers of an event.
 */
using System;

namespace Jalbeno.ExportViewer
{
    public class CsvOptionsChangedEventArgs : EventArgs
    {
        public bool CheckStateGroupPanel { get; }
        public bool CheckStateFindPanel { get; }

        public CsvOptionsChangedEventArgs(bool groupPanel, bool findPanel)
        {
            CheckStateGroupPanel = groupPanel;
            CheckStateFindPanel = findPanel;
        }
    }
}
