/*
 * Finds a localized string by comparing each entry's Culture with the culture's two-letter ISO
 * language name. It returns null for a null list or when nothing matches.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.ExportViewer.Csv
{
    public static class LocalizedValueExtensions
    {
        [CanBeNull]
        public static string GetLocalizedValue([CanBeNull] this IEnumerable<LocalizedValue> localizedValues, CultureInfo culture)
        {
            if (localizedValues == null)
                return null;

            // The region is ignored, so de-AT and de-DE both match an entry of "de". With
            // duplicate entries, the first one wins.
            return localizedValues
                .Where(value => value.Culture == culture.TwoLetterISOLanguageName)
                .Select(v => v.Value)
                .FirstOrDefault();
        }
    }
}
