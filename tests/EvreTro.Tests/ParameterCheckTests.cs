using System;
using Xunit;
using EvreTroApi = NationalInstruments.ModularInstruments.EvreTro.EvreTro;

namespace EvreTro.Tests
{
    public class ParameterCheckTests
    {
        [Fact]
        public void NullArgumentThrowsArgumentNullExceptionNamingIt()
        {
            var exception = Assert.Throws<ArgumentNullException>(() => EvreTroApi.ReadSampleRateFromFile(null, 0, out _));

            Assert.Equal("filePath", exception.ParamName);
            Assert.Contains("must not be a null reference (Nothing in Visual Basic).", exception.Message);
        }
    }
}
