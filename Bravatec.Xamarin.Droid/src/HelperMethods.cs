/*
 * Converts colours for Android, works out a bitmap decode sample size and starts App Center. These
 * are independent static helpers with no shared state, so they can be called in any order. The
 * sample-size helper only reads the options' OutWidth and OutHeight.
 */
using System;
using Android.Graphics;
#pragma warning disable 618

namespace Bravatec.Xamarin.Droid
{
    public class HelperMethods
    {
        public static Color GetAndroidColorFromXamarinColor(global::Xamarin.Forms.Color Input)
        {
            // Each Forms channel is a fraction from 0 to 1, scaled to 0–255 and rounded;
            // Math.Round rounds halves to even, so 0.5 gives 127.5, which becomes 128.
            int R = int.Parse(Math.Round(Input.R*255, 0).ToString());
            int G = int.Parse(Math.Round(Input.G*255, 0).ToString());
            int B = int.Parse(Math.Round(Input.B*255, 0).ToString());
            return new Color(R, G, B);
        }

        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            float height = options.OutHeight;
            float width = options.OutWidth;
            double inSampleSize = 1D;

            // The factor stays 1 unless the image exceeds the request in at least one dimension.
            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = (int) (height/2);
                int halfWidth = (int) (width/2);

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight/inSampleSize) > reqHeight && halfWidth/inSampleSize > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return (int) inSampleSize;
        }

        public static void RegisterAppCenter(string appSecret, Type[] enabledTypes = null)
        {
            // A null, empty or blank secret throws before App Center is started.
            if (string.IsNullOrWhiteSpace(appSecret))
            {
                throw new Exception("No App Secret Provided");
            }

            // When no types are passed, Analytics and Crashes are enabled.
            enabledTypes = enabledTypes ?? new[]
                                          {
                                              typeof(Microsoft.AppCenter.Analytics.Analytics),
                                              typeof(Microsoft.AppCenter.Crashes.Crashes)
                                          };
            Microsoft.AppCenter.AppCenter.Start(appSecret, enabledTypes);
        }
    }
}
