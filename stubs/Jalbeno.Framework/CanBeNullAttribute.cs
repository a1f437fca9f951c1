// Replacement for the maker's Jalbeno.Framework (not available): marks a value that may be null.
using System;

namespace Jalbeno.Framework.Annotations
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
