// Stand-in for UnityEngine.Input (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>
    /// Touches and the mouse. The host puts a finger down with SetTouch for the next frame;
    /// the mouse (button 0) follows the finger, as Unity's simulateMouseWithTouches does.
    /// </summary>
    public static class Input
    {
        private static Touch[] frameTouches = new Touch[0];
        private static bool mouseDown;
        private static bool mouseHeld;
        private static bool mouseUp;

        public static int touchCount
        {
            get { return frameTouches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])frameTouches.Clone(); }
        }

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        /// <summary>
        /// Stand-in only: one finger in this phase at this position for the next frame (Engine.Step
        /// clears it at the end of that frame). Began presses mouse button 0 (held until Ended or
        /// Canceled, which release it); mousePosition follows the finger.
        /// </summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            frameTouches = new[] { new Touch(0, phase, position) };
            mousePosition = position;
            switch (phase)
            {
                case TouchPhase.Began:
                    mouseDown = true;
                    mouseHeld = true;
                    break;
                case TouchPhase.Moved:
                case TouchPhase.Stationary:
                    mouseHeld = true;
                    break;
                default:
                    mouseUp = true;
                    mouseHeld = false;
                    break;
            }
        }

        /// <summary>End of a frame: the touch and the button's down/up edges go.</summary>
        internal static void EndFrame()
        {
            frameTouches = new Touch[0];
            mouseDown = false;
            mouseUp = false;
        }

        internal static void Reset()
        {
            EndFrame();
            mouseHeld = false;
            mousePosition = Vector3.zero;
        }
    }
}
