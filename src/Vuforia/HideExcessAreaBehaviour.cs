namespace Vuforia
{
    /// <summary>
    ///   This MonoBehaviour implements the Default Trackable Event Handler for HideExcessArea
    /// </summary>
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {
    }
}
