/*
 * Holds one value of type T together with its validation rules, the error messages they produce
 * and a validity flag. Each of these raises change notifications through ExtendedBindableObject,
 * so bound views update. Callers add rules to Validations, set Value and then call Validate.
 */
using WelnoZa.Infrastructure.Validations;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WelnoZa.ViewModels.Abstract
{
    public class ValidatableObject<T> : ExtendedBindableObject, IValidity
    {
        private readonly List<IValidationRule<T>> _validations;

        public List<IValidationRule<T>> Validations
        {
            get { return _validations; }
        }

        private List<string> _errors;

        public List<string> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }

        private T _value;

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged(() => Value);
            }
        }

        private bool _isValid;

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public ValidatableObject()
        {
            _isValid = true;
            _errors = new List<string>();
            _validations = new List<IValidationRule<T>>();
        }

        public bool Validate()
        {
            // The list is emptied in place before a new list replaces it, so anything still
            // holding the old list sees it empty.
            Errors.Clear();

            // Each rule whose Check fails on the current Value adds its message, in rule order.
            // With no rules, the list is empty and the object counts as valid.
            var enumerable = _validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage);

            Errors = enumerable.ToList<string>();
            IsValid = !Errors.Any();

            return this.IsValid;
        }
    }
}
