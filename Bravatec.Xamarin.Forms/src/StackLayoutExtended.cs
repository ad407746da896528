/*
 * Exposes StackLayout's protected InvalidateMeasure so code outside the layout can make it measure
 * again.
 */
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    public class StackLayoutExtended : StackLayout
    {
        public StackLayoutExtended()
        {

        }

        public void ForceInvalidateMeasure()
        {
            this.InvalidateMeasure();
        }
    }
}
