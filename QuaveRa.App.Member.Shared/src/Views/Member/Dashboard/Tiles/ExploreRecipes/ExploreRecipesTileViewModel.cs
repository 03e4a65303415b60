/*
 * Supplies a dashboard tile with a fixed set of four recipes and opens the chosen one's blog page.
 * Loading the tile starts a refresh without waiting for it. The refresh builds the recipe list,
 * taking each image from the brand image provider and each link from the blog base URL. Tapping a
 * recipe records an analytics event with its id, then requests modal navigation to its URL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.AppModels.Recipes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Providers.Images;
using QuaveRa.App.Member.Shared.Providers.Urls;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreRecipes
{
    public class ExploreRecipesTileViewModel : TileViewModelBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly IBrandImageProvider _brandImageProvider;
        /// <summary>
        /// Stays null until the first refresh that runs while the tile is active.
        /// </summary>
        private IList<Recipe> _recipes;

        public IList<Recipe> Recipes 
        {
            get => _recipes;
            set 
            {
                // Skips the change notification when the same list is assigned again, but each
                // refresh builds a new list, so every refresh that runs raises it.
                if (Equals(Recipes, value))
                    return;
                _recipes = value;
                OnPropertyChanged(nameof(Recipes));
            }
        }

        public ExploreRecipesTileViewModel(IUrlProvider urlProvider, IViewModelBaseServices baseViewModelServices, IBrandImageProvider imageProvider) : base (baseViewModelServices)
        {
            _urlProvider = urlProvider;
            _brandImageProvider = imageProvider;
        }

        protected override Task OnLoadDataAsync()
        {
            // The refresh is handed to the helper rather than awaited, so this load completes at
            // once.
            FireAndForgetStatusHelper.Run(RefreshTileRequestAsync());
            return Task.CompletedTask;
        }

        private Task RefreshTileRequestAsync()
        {
            // An inactive tile keeps whatever list it already had; on a first load that is null.
            if (!IsActive)
            {
                return Task.CompletedTask;
            }

            Recipes = new List<Recipe>
            {
                new Recipe()
                {
                    // The Id is sent as the analytics RecipeId, and the URL is the blog base URL
                    // with the recipe's slug path appended.
                    Id = "salted-caramel-and-banana-protein-crumpets",
                    Image = _brandImageProvider.GetBrandSpecificImageName("image_nutrition_breakfast.png"),
                    Title = "Salted caramel & banana protein crumpets",
                    Url = _urlProvider.BlogUrl + "/salted-caramel-and-banana-protein-crumpets/"
                },
                new Recipe()
                {
                    Id = "mini-chicken-satay-skewers",
                    Image = _brandImageProvider.GetBrandSpecificImageName("image_nutrition_lunch.png"),
                    Title = "Mini chicken satay skewers",
                    Url = _urlProvider.BlogUrl + "/mini-chicken-satay-skewers/"
                },
                new Recipe()
                {
                    Id = "one-pan-chicken-and-veggie-bake",
                    Image = _brandImageProvider.GetBrandSpecificImageName("image_nutrition_dinner.png"),
                    Title = "One-Pan chicken and veggie bake",
                    Url = _urlProvider.BlogUrl + "/one-pan-chicken-and-veggie-bake/"
                },
                new Recipe()
                {
                    Id = "chocolate-orange-protein-flapjacks",
                    Image = _brandImageProvider.GetBrandSpecificImageName("image_nutrition_snack.png"),
                    Title = "Chocolate orange protein flapjacks",
                    Url = _urlProvider.BlogUrl + "/chocolate-orange-protein-flapjacks/"
                }
                
            };

            return Task.CompletedTask;
        }

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Any parameter that is not a Recipe is ignored: nothing is tracked and no navigation
            // happens.
            if (commandParameter is Recipe selectedRecipe)
            {
                // The event name is the enum member's name, produced by the string interpolation.
                TrackingAppCenterService.TrackCustomEvent($"{TrackingCategory.NutritionRecipeViewed}", new Dictionary<string, string>
                {
                        { "RecipeId", selectedRecipe.Id }
                });

                // Navigation starts only after the tracking call has been made.
                await OnNavigateModalRequest(selectedRecipe.Url, null);
            }
        }
    }
}
