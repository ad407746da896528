using System.Collections.Generic;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.ContentPages
{
    /// <summary>
    /// Lists the signed-in user's valid combined products, one row per product with its tile. The
    /// list loads once on construction, and again on each GetValidCombinedProducts.
    /// </summary>
    public class Courses : ContentPage
    {
        readonly ListView _list;

        public Courses()
        {
            Title = "Courses";

            var template = new DataTemplate(typeof(ImageCell));
            template.SetBinding(TextCell.TextProperty, nameof(CombinedProduct.TitleFront));
            template.SetBinding(TextCell.DetailProperty, nameof(CombinedProduct.Description));
            template.SetBinding(ImageCell.ImageSourceProperty, nameof(CombinedProduct.ImageUrl));

            _list = new ListView { ItemTemplate = template };
            Content = _list;

            GetValidCombinedProducts();
        }

        public void GetValidCombinedProducts()
        {
            var dataManager = Menu.Menu.DataManager;
            dataManager.DataAccess.CallProcedure(dataManager.SessionId, "GetValidCombinedProducts", new List<Param>
            {
                new Param("MultiUserId", dataManager.MultiUser.MultiUserId)
            }, result =>
            {
                var rows = dataManager.DataAccess.GetList<CombinedProduct>(result, page: this);
                Device.BeginInvokeOnMainThread(() => _list.ItemsSource = rows);
            });
        }

        /// <summary>
        /// One row: Products.Description, ProductTiles.TitleFront and the tile's ImageUrl.
        /// </summary>
        public class CombinedProduct
        {
            public string Description { get; set; }
            public string TitleFront { get; set; }
            public string ImageUrl { get; set; }
        }
    }
}
