// Stand-in for FFImageLoading.Work.TaskParameter: what one image load is to fetch.
namespace FFImageLoading.Work
{
    public class TaskParameter
    {
        public TaskParameter(string path)
        {
            Path = path;
        }

        /// <summary>The URL to load.</summary>
        public string Path { get; }
    }
}
