// Replacement of the DIGI scale driver library (DIGISM): the scale files that VelbeVo uses.
namespace DIGISM
{
    public enum DigiFile
    {
        PLU = 1,
        Section = 2,
        Group = 3,
        Button = 4,
        ShopName = 5
    }
}
