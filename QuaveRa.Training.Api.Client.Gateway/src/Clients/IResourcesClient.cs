using QuaveRa.Training.Api.Client.Contracts;
using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Client.Gateway.Clients
{
    [GeneratedCode("NSwag", "13.1.2.0 (NJsonSchema v10.0.24.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IResourcesClient
    {
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ResourceMetadataData> MetadataAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<ResourceMetadataData> MetadataAsync(CancellationToken cancellationToken);
    }
}
