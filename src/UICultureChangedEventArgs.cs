/*
 * Event data carrying the new UI culture, fixed at construction.
 */
using System;
using System.Globalization;

namespace Jalbeno.ExportViewer
{
    public class UICultureChangedEventArgs : EventArgs
    {
        public CultureInfo Culture { get; }

        public UICultureChangedEventArgs(CultureInfo culture)
        {
            Culture = culture;
        }
    }
}
