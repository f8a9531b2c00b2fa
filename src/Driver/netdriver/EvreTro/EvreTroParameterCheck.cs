/*
 * When a reference-type argument is null, throws the builder's ArgumentNullException naming the
 * parameter; otherwise it does nothing.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.EvreTro.Internal
{
    internal static class RfsgPlaybackParameterCheck
    {
        internal static void ValidateNotNull<T>(T parameter, string parameterName) where T : class
        {
            if (parameter == null)
            {
                throw RfsgPlaybackExceptionBuilder.NullValue(parameterName);
            }
        }
    }
}
