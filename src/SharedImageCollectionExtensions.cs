/*
 * Finds an image in a shared collection by key, scanning keys in order, so the first exact
 * case-sensitive match wins, or null comes back.
 */
using DevExpress.Utils;
using Jalbeno.Framework.Annotations;
using System.Drawing;

namespace Jalbeno.ExportViewer
{
    public static class SharedImageCollectionExtensions
    {
        [CanBeNull]
        public static Image GetImage(this SharedImageCollection collection, string imageName)
        {
            for (int i = 0; i < collection.ImageSource.Images.Keys.Count; i++)
            {
                if (collection.ImageSource.Images.Keys[i] == imageName)
                {
                    return collection.ImageSource.Images[i];
                }
            }

            return null;
        }
    }
}
