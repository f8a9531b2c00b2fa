// Stand-in for the vendor's NationalInstruments.Common assembly: the base of the library's exception builders.
namespace NationalInstruments.Restricted
{
    public abstract class ExceptionBuilderBase
    {
        protected ExceptionBuilderBase()
        {
        }
    }
}
