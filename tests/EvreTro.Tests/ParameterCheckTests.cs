/*
 * Checks that a null file path throws ArgumentNullException with ParamName "filePath" and the
 * standard null-reference wording in its message.
 */
using System;
using Xunit;

namespace NationalInstruments.ModularInstruments.EvreTro.Tests
{
    public class ParameterCheckTests
    {
        [Fact]
        public void NullArgumentThrowsArgumentNullExceptionNamingIt()
        {
            var exception = Assert.Throws<ArgumentNullException>(() => EvreTro.ReadSampleRateFromFile(null, 0, out _));

            Assert.Equal("filePath", exception.ParamName);
            Assert.Contains("must not be a null reference (Nothing in Visual Basic).", exception.Message);
        }
    }
}
