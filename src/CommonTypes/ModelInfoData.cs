namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// A printer model and its related info (supported drivers).
    /// </summary>
    public class ModelInfoData
    {
    }
}
