namespace DorbeRio
{
    /// <summary>Every item's price for each sale type: takeaway (1), delivery (2) and hall (3).</summary>
    public class frm_chekd : GridForm
    {
        public frm_chekd() : base("اسعار الاصناف",
            "select l.list_name as [الصنف], " +
            "(select PriceS from Price where ItemID = l.list_cod and SaleTypeID = 1) as [تيك اواي], " +
            "(select PriceS from Price where ItemID = l.list_cod and SaleTypeID = 2) as [دليفري], " +
            "(select PriceS from Price where ItemID = l.list_cod and SaleTypeID = 3) as [صالة] from list l order by l.list_name")
        {
        }
    }
}
