// Namespaces that files of this part import without using a type from them.
namespace TeamWork.DAO { }
namespace TeamWork.Core.Interface.Config { }
