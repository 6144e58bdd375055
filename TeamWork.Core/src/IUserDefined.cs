/*
 * Reads and writes user-defined field values as strings by integer index.
 */
namespace TeamWork.Core
{
    public interface IUserDefined
    {
        string GetUdfValue(int index);

        void SetUdfValue(int index, string value);
    }
}
