/*
 * A Label subclass whose only member is an empty constructor.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Controls
{
    public class HtmlLabel : Label
    {
        public HtmlLabel()
        {
        }
    }
}
