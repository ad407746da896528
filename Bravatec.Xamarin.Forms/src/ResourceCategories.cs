/*
 * Describes a resource category with a ParentCategoryId for nesting, an integer Active flag, an
 * optional BrandingId, a description and disclaimer text.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class ResourceCategories
    {
            public Int32 ResourceCategoryId;
            public Int32 MultiId;
            public Int32 ParentCategoryId;
            public Int32 Active;
            public Int32? BrandingId;
            public String Description;
            public String Disclaimer;
        public ResourceCategories()
        {
        }
    }
}
