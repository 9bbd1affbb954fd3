using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    /// Kod produktu, dla którego zbudowano zestaw.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyProductCodeAttribute : Attribute
    {
        public AssemblyProductCodeAttribute(WAPRO.ProductCodeId productCode)
        {
            ProductCode = productCode;
        }

        public WAPRO.ProductCodeId ProductCode { get; private set; }
    }

    /// <summary>
    /// Wersja części wspólnej, z którą zgodny jest zestaw.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyCommonVersionAttribute : Attribute
    {
        public AssemblyCommonVersionAttribute(int commonVersion)
        {
            CommonVersion = commonVersion;
        }

        public int CommonVersion { get; private set; }
    }
}
