/*
 * Wraps child controls in a GUI scroll view and adds vertical touch dragging with inertia. Touch
 * events from InputManager move the scroll position and set a velocity. Each OnUpdate clamps the
 * position to the content range, and once the finger lifts, the velocity decays toward zero while
 * still moving the content. Horizontal scroll is reset to 0 on every update.
 */
using UnityEngine;

public class GUIScrollViewControl : GUIControl{
    const float MaxScrollAmount = 50f;
    const float TouchMultiplier = 1.5f;
    const float DeadZone = 1f;
    const float ScrollGravity = 40f;
    const float inertiaDuration = 0.5f;

	public Vector2 ScrollPosition;
	public Rect ViewRect;

	private bool m_IsTouching;
	
	private float m_CurrentScrollVelocity;
	
	public GUIScrollViewControl(Rect drawRect, Rect viewRect, AVScaleType scaleType){
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		ViewRect = ScaleRectByScaleType(viewRect, scaleType);

        InputManager input = InputManager.Instance;
		input.TouchMoved += OnTouchMoved;
		input.TouchEnded += OnTouchEnded;
		input.TouchBegin += OnTouchBegin;
	}

    public override void OnUpdate(Rect drawRect){
        OnUpdate(drawRect, Anchor);
    }

	public override void OnUpdate(Rect drawRect, Vector2 anchor){
		if (!Active) return;

		m_DrawRectangle.x = drawRect.x + (drawRect.width - m_ControlRectangle.width) * anchor.x + m_ControlRectangle.x;
		m_DrawRectangle.y = drawRect.y + (drawRect.height - m_ControlRectangle.height) * anchor.y + m_ControlRectangle.y;
		m_DrawRectangle.width = m_ControlRectangle.width;
		m_DrawRectangle.height = m_ControlRectangle.height;

		UpdateTouchInput();
		
		base.OnUpdate(drawRect, anchor);
	}
	
	public override void OnDraw(Rect drawRect){
		if (!Active) return;

        // BeginScrollView returns the position after scrollbar or wheel input; children get the
        // visible rect as their drawRect.
        ScrollPosition = GUI.BeginScrollView(m_DrawRectangle, ScrollPosition, ViewRect);
		base.OnDraw(m_DrawRectangle);
		GUI.EndScrollView();
	}

    public bool IsScrollAtTop() {
        return ScrollPosition.y <= 0;
    }

    public bool IsScrollAtBottom() {
        if (ScrollPosition.y >= ViewRect.height - m_DrawRectangle.height)
            return true;

        return false;
    }
	
	void OnTouchBegin(object sender, Touch t){
		m_CurrentScrollVelocity = 0f;
		m_IsTouching = true;
	}
	
	void OnTouchMoved(object sender, Touch t){
		// Moves and releases are ignored outside the MenuStatistics state, although OnTouchBegin
		// stops inertia in any state.
		if (GameData.GameState != GameState.MenuStatistics){
			return;
		}

		m_IsTouching = true;
		
		// Scales the touch delta to this frame's length: a 10 px move over 0.032 s in a 0.016 s
		// frame gives 10 × 0.5 × 1.5 = 7.5, then clamped to ±50.
		float factor = 1f;
		if (t.deltaTime > 0) factor = Time.deltaTime / t.deltaTime;
				
		float scrollAmount = t.deltaPosition.y * factor * TouchMultiplier;
		if (scrollAmount < -MaxScrollAmount) scrollAmount = -MaxScrollAmount;
		if (scrollAmount > MaxScrollAmount) scrollAmount = MaxScrollAmount;
		
		ScrollPosition.y += scrollAmount;
		
		m_CurrentScrollVelocity = scrollAmount;
	}
	
	void OnTouchEnded(object sender, Touch t){
		if (GameData.GameState != GameState.MenuStatistics){
			return;
		}

		m_IsTouching = false;
	}

	void UpdateTouchInput(){
        ScrollPosition.x = 0;
		
        if (ScrollPosition.y < 0) ScrollPosition.y = 0;
        // Clamps to the range from 0 to ViewRect.height minus the visible height. This runs before
        // the inertia step, so the position can pass a bound until the next update.
        if (ScrollPosition.y > ViewRect.height - m_DrawRectangle.height) ScrollPosition.y = ViewRect.height - m_DrawRectangle.height;

        // NaN fails both comparisons above, so it is caught here and reset to the top.
        if (float.IsNaN(ScrollPosition.y)) {
            ScrollPosition = new Vector2(0, 0);
        }

        if (m_CurrentScrollVelocity >= -DeadZone && m_CurrentScrollVelocity <= DeadZone) m_CurrentScrollVelocity = 0f;

        // Without a touch, the velocity moves toward zero by 40 per second and snaps to zero
        // inside ±1. It is added per frame: 20 at 0.02 s becomes 19.2 and moves the content 19.2.
        if (!m_IsTouching) {
            if (m_CurrentScrollVelocity < -DeadZone) {
                m_CurrentScrollVelocity += (ScrollGravity * Time.deltaTime);
                if (m_CurrentScrollVelocity > -DeadZone) {
                    m_CurrentScrollVelocity = 0;
                }
            }

            if (m_CurrentScrollVelocity > DeadZone) {
                m_CurrentScrollVelocity -= (ScrollGravity * Time.deltaTime);
                if (m_CurrentScrollVelocity < DeadZone) {
                    m_CurrentScrollVelocity = 0;
                }
            }

            ScrollPosition.y += m_CurrentScrollVelocity;
        }
	}	
}
