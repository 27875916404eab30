/*
 * Gathers the registration delegates of the Lua wrapper classes for Unity's event system and UI
 * types into one array for a caller to run. GetBindList is the only working member: it builds the
 * array and returns it without invoking anything, so registration happens only when the caller
 * calls each delegate with an IntPtr. No state is kept between calls, and no call order is
 * required.
 */
using System;
using SLua;
using UnityEngine.EventSystems;

namespace SLua
{
    /// <summary>
    /// The class holds no fields, so the attribute and the static GetBindList are all it exposes.
    /// The value 1 is handed to LuaBinder as is, and nothing in this file reads it.
    /// </summary>
    [LuaBinder(1)]
    public class BindUnityUI
    {
        /// <summary>
        /// The constructor does nothing, and GetBindList is static, so no instance is ever needed
        /// to get the list.
        /// </summary>
        public BindUnityUI()
        {
        }

        /// <summary>
        /// Each call allocates a new array. A caller that reorders, removes or nulls entries
        /// changes only its own copy, and the next call starts again from the full list: two calls
        /// give two distinct arrays with equal contents. The method never returns null or an empty
        /// array. Each entry is a method group bound to a static reg method taking an IntPtr. If a
        /// wrapper class or its reg method is missing, renamed or has a different signature, the
        /// build stops rather than failing at run time.
        /// </summary>
        public static Action<IntPtr>[] GetBindList()
        {
            // Entries run from the EventSystems types to the UnityEngine.UI types. Where a listed
            // class derives from another listed class, the base comes first: UIBehaviour precedes
            // EventSystem and Selectable, Selectable precedes Button, Graphic precedes
            // MaskableGraphic, which precedes Image, and BaseInputModule, PointerInputModule and
            // StandaloneInputModule follow one another. A caller running the delegates in array
            // order therefore reaches a base before the types built on it, so put new entries
            // where they keep this pattern. Many nested types follow their outer type directly, as
            // EventTrigger_TriggerEvent and EventTrigger_Entry follow EventTrigger, though some,
            // such as Selectable_Transition, sit further down. The global:: prefix makes each name
            // resolve in the global namespace, where these wrapper classes live, rather than
            // inside SLua.
            Action<IntPtr>[] list = new Action<IntPtr>[]
            {
                global::Lua_UnityEngine_EventSystems_EventHandle.reg,
                global::Lua_UnityEngine_EventSystems_IEventSystemHandler.reg,
                global::Lua_UnityEngine_EventSystems_IPointerEnterHandler.reg,
                global::Lua_UnityEngine_EventSystems_IPointerExitHandler.reg,
                global::Lua_UnityEngine_EventSystems_IPointerDownHandler.reg,
                global::Lua_UnityEngine_EventSystems_IPointerUpHandler.reg,
                global::Lua_UnityEngine_EventSystems_IPointerClickHandler.reg,
                global::Lua_UnityEngine_EventSystems_IBeginDragHandler.reg,
                global::Lua_UnityEngine_EventSystems_IInitializePotentialDragHandler.reg,
                global::Lua_UnityEngine_EventSystems_IDragHandler.reg,
                global::Lua_UnityEngine_EventSystems_IEndDragHandler.reg,
                global::Lua_UnityEngine_EventSystems_IDropHandler.reg,
                global::Lua_UnityEngine_EventSystems_IScrollHandler.reg,
                global::Lua_UnityEngine_EventSystems_IUpdateSelectedHandler.reg,
                global::Lua_UnityEngine_EventSystems_ISelectHandler.reg,
                global::Lua_UnityEngine_EventSystems_IDeselectHandler.reg,
                global::Lua_UnityEngine_EventSystems_IMoveHandler.reg,
                global::Lua_UnityEngine_EventSystems_ISubmitHandler.reg,
                global::Lua_UnityEngine_EventSystems_ICancelHandler.reg,
                global::Lua_UnityEngine_EventSystems_UIBehaviour.reg,
                global::Lua_UnityEngine_EventSystems_EventSystem.reg,
                global::Lua_UnityEngine_EventSystems_EventTrigger.reg,
                global::Lua_UnityEngine_EventSystems_EventTrigger_TriggerEvent.reg,
                global::Lua_UnityEngine_EventSystems_EventTrigger_Entry.reg,
                global::Lua_UnityEngine_EventSystems_EventTriggerType.reg,
                global::Lua_UnityEngine_EventSystems_ExecuteEvents.reg,
                global::Lua_UnityEngine_EventSystems_MoveDirection.reg,
                global::Lua_UnityEngine_EventSystems_RaycastResult.reg,
                global::Lua_UnityEngine_EventSystems_AbstractEventData.reg,
                global::Lua_UnityEngine_EventSystems_BaseEventData.reg,
                global::Lua_UnityEngine_EventSystems_PointerEventData.reg,
                global::Lua_UnityEngine_EventSystems_PointerEventData_InputButton.reg,
                global::Lua_UnityEngine_EventSystems_PointerEventData_FramePressState.reg,
                global::Lua_UnityEngine_EventSystems_BaseInput.reg,
                global::Lua_UnityEngine_EventSystems_BaseInputModule.reg,
                global::Lua_UnityEngine_EventSystems_PointerInputModule.reg,
                global::Lua_UnityEngine_EventSystems_PointerInputModule_MouseButtonEventData.reg,
                global::Lua_UnityEngine_EventSystems_StandaloneInputModule.reg,
                global::Lua_UnityEngine_EventSystems_BaseRaycaster.reg,
                global::Lua_UnityEngine_EventSystems_PhysicsRaycaster.reg,
                global::Lua_UnityEngine_EventSystems_Physics2DRaycaster.reg,
                global::Lua_UnityEngine_UI_AnimationTriggers.reg,
                global::Lua_UnityEngine_UI_Selectable.reg,
                global::Lua_UnityEngine_UI_Button.reg,
                global::Lua_UnityEngine_UI_Button_ButtonClickedEvent.reg,
                global::Lua_UnityEngine_UI_CanvasUpdate.reg,
                global::Lua_UnityEngine_UI_ICanvasElement.reg,
                global::Lua_UnityEngine_UI_CanvasUpdateRegistry.reg,
                global::Lua_UnityEngine_UI_ColorBlock.reg,
                global::Lua_UnityEngine_UI_DefaultControls.reg,
                global::Lua_UnityEngine_UI_DefaultControls_Resources.reg,
                global::Lua_UnityEngine_UI_Dropdown.reg,
                global::Lua_UnityEngine_UI_Dropdown_OptionData.reg,
                global::Lua_UnityEngine_UI_Dropdown_OptionDataList.reg,
                global::Lua_UnityEngine_UI_Dropdown_DropdownEvent.reg,
                global::Lua_UnityEngine_UI_FontData.reg,
                global::Lua_UnityEngine_UI_FontUpdateTracker.reg,
                global::Lua_UnityEngine_UI_Graphic.reg,
                global::Lua_UnityEngine_UI_GraphicRaycaster.reg,
                global::Lua_UnityEngine_UI_GraphicRaycaster_BlockingObjects.reg,
                global::Lua_UnityEngine_UI_GraphicRegistry.reg,
                global::Lua_UnityEngine_UI_MaskableGraphic.reg,
                global::Lua_UnityEngine_UI_Image.reg,
                global::Lua_UnityEngine_UI_Image_Type.reg,
                global::Lua_UnityEngine_UI_Image_FillMethod.reg,
                global::Lua_UnityEngine_UI_Image_OriginHorizontal.reg,
                global::Lua_UnityEngine_UI_Image_OriginVertical.reg,
                global::Lua_UnityEngine_UI_Image_Origin90.reg,
                global::Lua_UnityEngine_UI_Image_Origin180.reg,
                global::Lua_UnityEngine_UI_Image_Origin360.reg,
                global::Lua_UnityEngine_UI_IMaskable.reg,
                global::Lua_UnityEngine_UI_InputField.reg,
                global::Lua_UnityEngine_UI_InputField_ContentType.reg,
                global::Lua_UnityEngine_UI_InputField_InputType.reg,
                global::Lua_UnityEngine_UI_InputField_CharacterValidation.reg,
                global::Lua_UnityEngine_UI_InputField_LineType.reg,
                global::Lua_UnityEngine_UI_InputField_SubmitEvent.reg,
                global::Lua_UnityEngine_UI_InputField_OnChangeEvent.reg,
                global::Lua_UnityEngine_UI_Mask.reg,
                global::Lua_UnityEngine_UI_MaskableGraphic_CullStateChangedEvent.reg,
                global::Lua_UnityEngine_UI_MaskUtilities.reg,
                global::Lua_UnityEngine_UI_Navigation.reg,
                global::Lua_UnityEngine_UI_Navigation_Mode.reg,
                global::Lua_UnityEngine_UI_RawImage.reg,
                global::Lua_UnityEngine_UI_RectMask2D.reg,
                global::Lua_UnityEngine_UI_Scrollbar.reg,
                global::Lua_UnityEngine_UI_Scrollbar_Direction.reg,
                global::Lua_UnityEngine_UI_Scrollbar_ScrollEvent.reg,
                global::Lua_UnityEngine_UI_ScrollRect.reg,
                global::Lua_UnityEngine_UI_ScrollRect_MovementType.reg,
                global::Lua_UnityEngine_UI_ScrollRect_ScrollbarVisibility.reg,
                global::Lua_UnityEngine_UI_ScrollRect_ScrollRectEvent.reg,
                global::Lua_UnityEngine_UI_Selectable_Transition.reg,
                global::Lua_UnityEngine_UI_Slider.reg,
                global::Lua_UnityEngine_UI_Slider_Direction.reg,
                global::Lua_UnityEngine_UI_Slider_SliderEvent.reg,
                global::Lua_UnityEngine_UI_SpriteState.reg,
                global::Lua_UnityEngine_UI_StencilMaterial.reg,
                global::Lua_UnityEngine_UI_Text.reg,
                global::Lua_UnityEngine_UI_Toggle.reg,
                global::Lua_UnityEngine_UI_Toggle_ToggleTransition.reg,
                global::Lua_UnityEngine_UI_Toggle_ToggleEvent.reg,
                global::Lua_UnityEngine_UI_ToggleGroup.reg,
                global::Lua_UnityEngine_UI_ClipperRegistry.reg,
                global::Lua_UnityEngine_UI_Clipping.reg,
                global::Lua_UnityEngine_UI_IClipper.reg,
                global::Lua_UnityEngine_UI_IClippable.reg,
                global::Lua_UnityEngine_UI_CanvasScaler.reg,
                global::Lua_UnityEngine_UI_CanvasScaler_ScaleMode.reg,
                global::Lua_UnityEngine_UI_CanvasScaler_ScreenMatchMode.reg,
                global::Lua_UnityEngine_UI_CanvasScaler_Unit.reg,
                global::Lua_UnityEngine_UI_ContentSizeFitter.reg,
                global::Lua_UnityEngine_UI_ContentSizeFitter_FitMode.reg,
                global::Lua_UnityEngine_UI_LayoutGroup.reg,
                global::Lua_UnityEngine_UI_GridLayoutGroup.reg,
                global::Lua_UnityEngine_UI_GridLayoutGroup_Corner.reg,
                global::Lua_UnityEngine_UI_GridLayoutGroup_Axis.reg,
                global::Lua_UnityEngine_UI_GridLayoutGroup_Constraint.reg,
                global::Lua_UnityEngine_UI_HorizontalOrVerticalLayoutGroup.reg,
                global::Lua_UnityEngine_UI_HorizontalLayoutGroup.reg,
                global::Lua_UnityEngine_UI_ILayoutElement.reg,
                global::Lua_UnityEngine_UI_ILayoutController.reg,
                global::Lua_UnityEngine_UI_ILayoutGroup.reg,
                global::Lua_UnityEngine_UI_ILayoutSelfController.reg,
                global::Lua_UnityEngine_UI_ILayoutIgnorer.reg,
                global::Lua_UnityEngine_UI_LayoutElement.reg,
                global::Lua_UnityEngine_UI_LayoutRebuilder.reg,
                global::Lua_UnityEngine_UI_LayoutUtility.reg,
                global::Lua_UnityEngine_UI_VerticalLayoutGroup.reg,
                global::Lua_UnityEngine_UI_IMaterialModifier.reg,
                global::Lua_UnityEngine_UI_VertexHelper.reg,
                global::Lua_UnityEngine_UI_IMeshModifier.reg,
                global::Lua_UnityEngine_UI_Shadow.reg,
                global::Lua_UnityEngine_UI_Outline.reg,
                global::Lua_UnityEngine_UI_PositionAsUV1.reg
            };
            // The array goes back to the caller unchanged. Since nothing here invokes a delegate,
            // an exception from any reg method surfaces in the caller's own loop, not in this
            // method.
            return list;
        }
    }
}
