/*
 * Maps a Product onto the scale-side PLU record, writing every numeric field as a string.
 */
using VelbeVo.Extensions;
using VelbeVo.Models;
using System;

namespace VelbeVo.Extensions
{
    public static class ProductExtensions
    {
        public static DIGISM.Models.PLU GetPLU(this Product product)
        {
            // Price is sent in hundredths: 2.499 becomes 249.9 and then "250". IsInKg is false for
            // OneTenthKG.
            return new DIGISM.Models.PLU()
            {
                Id = product.Id.ToString(),
                IsInKg = product.PriceBase == PriceBase.KG,
                IsSacalo = product.Type == ProductType.Quantity,
                Name1 = product.Name,
                Price = ((int)Math.Round(product.Price * 100)).ToString(),
                Barcode = product.Barcode,
                ValidDays = product.ValidDays.ToString(),
                GroupId = product.GroupId.ToString()
            };
        }
    }
}
