/*
 * Maps one stock row: the key object fixes storage, drug, spec, firm, package and batch, leaving
 * units, quantity, expiry, sub-storage and prices as data.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DRUG_STOCK: 药品库存.
    /// </summary>
    public class DrugStock
    {
        public virtual DrugStockId Id { get; set; }

        public virtual string Units { get; set; }

        public virtual string PackageUnits { get; set; }

        public virtual decimal? Quantity { get; set; }

        public virtual decimal? SupplyIndicator { get; set; }

        /// <summary>
        /// Nullable, so a row with no expiry reads as null.
        /// </summary>
        public virtual DateTime? ExpireDate { get; set; }

        public virtual string SubStorage { get; set; }

        public virtual decimal? PurchasePrice { get; set; }

        public virtual decimal? Discount { get; set; }
    }
}
