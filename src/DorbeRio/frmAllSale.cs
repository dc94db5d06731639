namespace DorbeRio
{
    /// <summary>The sale invoice to show closed; null while frmFiresSale makes new ones.</summary>
    static class frmAllSale
    {
        public static string invoice_number_sender;
    }
}
