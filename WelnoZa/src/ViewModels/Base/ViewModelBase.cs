/*
 * Base for view models: a busy flag that raises a change notification on every set, even when the
 * value is unchanged, plus an async initialization hook.
 */
using WelnoZa.ViewModels.Abstract;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace WelnoZa.ViewModels.Base
{
    public class ViewModelBase : ExtendedBindableObject
    {
        private bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Default does nothing and returns an already completed task; subclasses override it to
        /// use navigationData.
        /// </summary>
        public virtual Task InitializeAsync(object navigationData)
        {
            return Task.FromResult(false);
        }
    }
}
