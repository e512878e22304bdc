/*
 * Lists the outcomes a purchase can be recorded with, with Failure as the zero default.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
