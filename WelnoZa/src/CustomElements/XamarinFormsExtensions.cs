/*
 * Reads a field by name from an element through reflection, which reaches values that are not
 * exposed publicly.
 */
using System.Reflection;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public static class XamarinFormsExtensions
    {
        public static T GetInternalField<T>(this BindableObject element, string propertyKeyName)
                            where T : class
        {
            // Searches public and non-public, static and instance fields of the runtime type, and
            // returns null when no field matches or its value is not a T; private fields declared
            // on a base class are not found.
            return element.GetType().GetField(propertyKeyName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                                    ?.GetValue(element) as T;
        }
    }
}
