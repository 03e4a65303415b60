/*
 * Wraps a bindable value together with a list of validation rules and the outcome of the last
 * check. Validate runs every rule against Value and stores the messages of the failing ones, while
 * Invalidate forces a single error. Setting Value does not validate by itself, so callers run
 * Validate after changes. Change notifications on Error, Errors and IsValid let bound views show
 * the result.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Validation
{
    public class ValidatableObject<T> : ExtendedBindableObject, IValidity
    {
        private List<string> _errors = new List<string>();
        private bool _isValid;
        private T _value;
        private List<IValidationRule<T>> _validations = new List<IValidationRule<T>>();

        /// <summary>
        /// The first message from the last run, or null when there is none.
        /// </summary>
        public string Error => Errors.FirstOrDefault();

        public List<string> Errors
        {
            get => _errors;
            private set
            {
                // List does not override Equals, so this is a reference check. Each Validate
                // builds a new list and therefore always notifies.
                if (Equals(Errors, value)) return;

                _errors = value;
                // Error is derived from Errors, so it is announced together with it.
                OnPropertyChanged(nameof(Error));
                OnPropertyChanged();
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                if (_isValid == value) return;

                _isValid = value;
                OnPropertyChanged();
            }
        }

        public T Value
        {
            get => _value;
            set
            {
                if (Equals(_value, value)) return;

                _value = value;
                OnPropertyChanged();
            }
        }

        public List<IValidationRule<T>> Validations
        {
            get => _validations;
            private set
            {
                if (Equals(Validations, value)) return;

                _validations = value;
                OnPropertyChanged();
            }
        }

        public bool Validate()
        {
            // Rules run in list order. For example, with a not-empty rule and an email rule, ""
            // fails both, Errors holds both messages and Error shows the first. With no rules the
            // result is valid.
            Errors = Validations
                .Where(v => !v.Check(Value))
                .Select(v => v.ValidationMessage)
                .ToList();

            IsValid = !Errors.Any();
            
            return IsValid;
        }

        public void Invalidate(string error)
        {
            Errors = new List<string>{ error };

            IsValid = false;
        }
    }
}
