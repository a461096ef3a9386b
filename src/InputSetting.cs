/*
 * Defines four UI actions bound to mouse position, the left and right buttons, and the scroll
 * wheel. None of them reports input until Enable turns all four on.
 */
using UnityEngine.InputSystem;

/// <summary>
/// 入力アクション設定（UI マップ）
/// </summary>
public class InputSetting
{
    public UIActions UI { get; } = new UIActions();

    public void Enable()
    {
        UI.Enable();
    }

    public class UIActions
    {
        /// <summary>
        /// Position and scroll are pass-through actions that report every change, while the two
        /// buttons are button actions.
        /// </summary>
        public InputAction Point { get; } = new InputAction("Point", InputActionType.PassThrough, "<Mouse>/position");
        public InputAction Click { get; } = new InputAction("Click", InputActionType.Button, "<Mouse>/leftButton");
        public InputAction RightClick { get; } = new InputAction("RightClick", InputActionType.Button, "<Mouse>/rightButton");
        public InputAction ScrollWheel { get; } = new InputAction("ScrollWheel", InputActionType.PassThrough, "<Mouse>/scroll");

        public void Enable()
        {
            Point.Enable();
            Click.Enable();
            RightClick.Enable();
            ScrollWheel.Enable();
        }
    }
}
