/*
 * Holds a recipe's id, image, title and link.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Recipes
{
    public class Recipe
    {
        public string Id { get; set; }

        public string Image { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }
    }
}
