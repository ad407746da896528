/*
 * Links a position to its ParentPositionId within a MultiId, optionally narrowed by site, site
 * position or division ids, any of which may be null.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class HierarchyConfig
    {
            public Int32 HierarchyConfigId;
            public Int32 MultiId;
            public Int32 PositionId;
            public Int32 ParentPositionId;
            public Int32? SiteId;
            public Int32? SitePositionId;
            public Int32? DivisionId;
        public HierarchyConfig()
        {
        }
    }
}
