/*
 * An activity indicator subclass that adds no behavior, and its constructor is empty.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public class PgActivityIndicator : ActivityIndicator
    {

        public PgActivityIndicator()
        {
        }

    }
}
