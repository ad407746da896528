/*
 * Describes how a product appears as a tile and inside its course player: front and back titles,
 * back description, colour, image and icon URLs, and an in-course logo, title and menu image.
 * Nullable integers such as HTML5Live, HideLoadingBar and DisableScreensaver are optional
 * switches, and the MoreInfo fields hold XAML, a video URL and image URLs.
 */
using System;

namespace Bravatec.Xamarin.Forms
{
    public class ProductTiles
    {
            public Int32 ProductTileId;
            public Int32 ProductId;
            public Int32 ContentScaling;
            public Int32? Active;
            public Int32? HTML5Live;
            public Int32? XCoursePlayerLive;
            public Int32? HideInCourseProgressPercentage;
            public Int32? HideLoadingBar;
            public Int32? DisableScreensaver;
            public Int32? CustomMenuPage;
            public Int32? CustomFeedbackPage;
            public String ImageUrl;
            public String Colour;
            public String IconUrl;
            public String TitleFront;
            public String TitleBack;
            public String BackDesc;
            public String InCourseLogoUrl;
            public String InCourseTitle;
            public String InCourseMenuImageUrl;
            public String XapName;
            public String MoreInfoXaml;
            public String MoreInfoVideoUrl;
            public String MoreInfoImageUrls;
            public String ScormLaunchUrl;
        public ProductTiles()
        {
        }
    }
}
