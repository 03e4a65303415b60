// Files moved here from part 011 keep their original using lines, which name these 011 namespaces.
namespace QuaveRa.App.Member.Shared.Enums { }
namespace QuaveRa.App.Member.Shared.Helpers.Navigation { }
