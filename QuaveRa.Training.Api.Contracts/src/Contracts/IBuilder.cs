using System;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Contracts.Contracts
{
    /// <summary>
    /// Build a retrieved entity into a data model
    /// </summary>
    /// <typeparam name="TModel">Type of model to build</typeparam>
    [Obsolete("Replaced by IBuilder in QuaveRa.Training.Api.Web")]
    public interface IBuilder<TModel>
    {
        /// <summary>
        /// Build entity into a model
        /// </summary>
        Task<TModel> BuildAsync();
    }
}
