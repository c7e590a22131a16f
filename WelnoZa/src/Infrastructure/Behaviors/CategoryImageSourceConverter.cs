using System;
using System.Globalization;
using System.Linq;
using WelnoZa.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Turns a category id (or one of its subcategories' ids) into the category's icon: the icon
    /// is a Font Awesome glyph, drawn as SGCategoryTabItem draws it on Android.
    /// </summary>
    public class CategoryImageSourceConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var categories = WelnoZaApplication.Settings?.Categories;
            if (categories == null || !(value is int))
            {
                return null;
            }
            int id = (int)value;
            var category = categories.FirstOrDefault(c => c.Id == id || (c.SubCategories != null && c.SubCategories.Any(s => s.Id == id)));
            if (category == null)
            {
                return null;
            }
            return new FontImageSource
            {
                Glyph = category.Icon,
                FontFamily = "fa_Solid_900.otf#Font Awesome 5 Free",
                Color = Color.White
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
