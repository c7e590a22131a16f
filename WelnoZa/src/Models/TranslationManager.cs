/*
 * Empty model class whose only member is a parameterless constructor.
 */
using Xamarin.Forms;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;

namespace WelnoZa.Models
{
    public class TranslationManager
    {
        public TranslationManager()
        {
        }
    }
}
