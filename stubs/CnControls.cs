// Stand-in for the CN Controls input asset, read through the engine stand-in's Input.
namespace CnControls;

public static class CnInputManager
{
    public static bool GetButtonDown(string buttonName) => UnityEngine.Input.GetKeyDown(buttonName);
}
