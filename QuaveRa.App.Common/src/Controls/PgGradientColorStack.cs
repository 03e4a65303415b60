/*
 * StackLayout that holds gradient settings, two colours and two points, as plain fields rather
 * than bindable properties, so they can be set in XAML but cannot be binding targets. Each setter
 * ignores an unchanged value and otherwise raises PropertyChanged with the property's name.
 * Drawing is left to any code that listens for those changes.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgGradientColorStack : StackLayout
    {
        private Color _startColor;
        private Color _endColor;
        /// <summary>
        /// Both points start at (0,0) until they are assigned.
        /// </summary>
        private Point _startPoint;
        private Point _endPoint;

        public Color StartColor
        {
            get => _startColor;
            set
            {
                if (_startColor == value)
                    return;

                _startColor = value;
                OnPropertyChanged();
            }
        }

        public Color EndColor
        {
            get => _endColor;
            set
            {
                if (_endColor == value)
                    return;

                _endColor = value;
                OnPropertyChanged();
            }
        }

        public Point StartPoint
        {
            get => _startPoint;
            set
            {
                if (_startPoint == value)
                    return;

                _startPoint = value;
                OnPropertyChanged();
            }
        }

        public Point EndPoint
        {
            get => _endPoint;
            set
            {
                if (_endPoint == value)
                    return;

                _endPoint = value;
                OnPropertyChanged();
            }
        }
    }
}
