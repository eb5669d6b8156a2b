namespace VelbeVo.Models
{
    public enum PriceBase
    {
        KG = 0,
        OneTenthKG = 1
    }

    public enum ProductType
    {
        Weight = 0,
        Quantity = 1
    }
}
