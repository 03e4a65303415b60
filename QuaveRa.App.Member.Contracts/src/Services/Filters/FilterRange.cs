/*
 * Holds an inclusive range of comparable values with an optional Id, and raises PropertyChanged
 * when Id, Min or Max actually changes. Contains tests a value against both bounds, and Equals
 * compares two ranges by their bounds alone.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuaveRa.App.Member.Contracts.Services.Filters
{
    public class FilterRange<T> : IEquatable<FilterRange<T>>, INotifyPropertyChanged
        where T : struct, IComparable
    {
        private object _id;
        private T _min;
        private T _max;

        public object Id
        {
            get => _id;
            set
            {
                // object.Equals boxes both sides and compares them by value, so assigning the
                // current value again raises no event.
                if (object.Equals(_id, value))
                {
                    return;
                }

                _id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
            }
        }

        public T Min
        {
            get => _min;
            set
            {
                if (object.Equals(_min, value))
                {
                    return;
                }

                _min = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Min)));
            }
        }

        public T Max
        {
            get => _max;
            set
            {
                if (object.Equals(_max, value))
                {
                    return;
                }

                _max = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Max)));
            }
        }

        /// <summary>
        /// Both bounds are inclusive. With Min 10 and Max 20, both 10 and 20 pass and 21 fails. If
        /// Min is greater than Max, no value passes.
        /// </summary>
        public bool Contains(T value)
        {
            if (value.CompareTo(Min) < 0)
            {
                return false;
            }

            if (value.CompareTo(Max) > 0)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Id plays no part here, so two ranges with different Ids but the same Min and Max are
        /// equal.
        /// </summary>
        public bool Equals(FilterRange<T> other)
        {
            return Min.CompareTo(other.Min) == 0 && Max.CompareTo(other.Max) == 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
