/*
 * One validation failure: the field name and its message.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class ValidationError
    {
        public string FieldName { get; set; }

        public string Message { get; set; }
    }
}
