// Stand-in for the StdVCL type library: the string list that GetStyleNames fills.
namespace StdVCL
{
    public interface IStrings
    {
        void Add(string item);
    }
}
