// Stand-in for the touch joystick plug-in: holds its stick value, which ResetVal sets back to zero.
using UnityEngine;

namespace CnControls
{
    public class SimpleJoystick : MonoBehaviour
    {
        public float horizontal, vertical;

        public void ResetVal()
        {
            horizontal = 0;
            vertical = 0;
        }
    }
}
