/*
 * Draws a GUI button that calls its click delegate and animates its size. Each frame OnUpdate
 * advances the scale (a pulse between 0.85 and 1, or a bounce that grows toward 1) and re-anchors
 * the rectangle in the parent rect. OnDraw then shrinks that rectangle about its centre by the
 * scale and draws it. Setting Active to true restarts the bounce from zero.
 */
using UnityEngine;

public class GUIButtonControl : GUIControl{
	private GUIButtonFunction m_ButtonFunction;
	
	public bool Animated = true;
	
	private float m_CurrentScale = 1;
	public bool Pulsing;
	private bool PulseUp;
	private float m_BounceVelocity = 1;
	
	private GUIStyle m_ButtonStyle;
	private string m_ButtonText;
	
	Rect scaledRect;
	
	public GUIButtonControl(GUIStyle style, string text, Rect drawRect, GUIButtonFunction clickFunc, AVScaleType scaleType){
		m_ButtonStyle = style;
		m_ButtonText = text;
		m_ButtonFunction = clickFunc;
		
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		
		// Places the scaled rectangle inside drawRect by the anchor. With drawRect width 100,
		// scaled width 40 and Anchor.x 0.5, the left edge is drawRect.x + 30 plus the scaled x
		// offset. This overload uses the default Anchor of (0, 0).
		m_DrawRectangle = new Rect(
			drawRect.x + (drawRect.width - m_ControlRectangle.width) * Anchor.x + m_ControlRectangle.x,
			drawRect.y + (drawRect.height - m_ControlRectangle.height) * Anchor.y + m_ControlRectangle.y,
			m_ControlRectangle.width,
			m_ControlRectangle.height);
	}
	
	public GUIButtonControl(GUIStyle style, string text, Rect drawRect, GUIButtonFunction clickFunc, AVScaleType scaleType, Vector2 anchor){
		m_ButtonStyle = style;
		m_ButtonText = text;
		m_ButtonFunction = clickFunc;
		
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		Anchor = anchor;
		
		m_DrawRectangle = new Rect(
			drawRect.x + (drawRect.width - m_ControlRectangle.width) * Anchor.x + m_ControlRectangle.x,
			drawRect.y + (drawRect.height - m_ControlRectangle.height) * Anchor.y + m_ControlRectangle.y,
			m_ControlRectangle.width,
			m_ControlRectangle.height);
	}

    public override void OnUpdate(Rect drawRect){
        OnUpdate(drawRect, Anchor);
    }

	public override void OnUpdate(Rect drawRect, Vector2 anchor){
        if (!Active) return;

        if (Pulsing) {
            if (PulseUp) {
                // Pulse mode moves the scale between 0.85 and 1 at 0.3 per second, clamping at
                // each end before turning round.
                if (m_CurrentScale >= 1.0f) {
                    PulseUp = false;
                    m_CurrentScale = 1.0f;
                } else {
                    m_CurrentScale += 0.3f * Time.deltaTime;
                }
            } else {
                if (m_CurrentScale <= 0.85f) {
                    PulseUp = true;
                    m_CurrentScale = 0.85f;
                } else {
                    m_CurrentScale -= 0.3f * Time.deltaTime;
                }
            }
        } else {
            // Velocity gains ScaleGravity every frame, not scaled by frame time. When the scale
            // reaches 1 it is clamped and the velocity is reversed and halved, so each rebound
            // dips below 1 more gently.
            m_BounceVelocity += ScaleGravity;
            m_CurrentScale += m_BounceVelocity * Time.deltaTime;

            if (m_CurrentScale >= 1.0f) {
                m_CurrentScale = 1.0f;
                m_BounceVelocity *= -1 * 0.5f;
            }
        }

        m_DrawRectangle.x = drawRect.x + (drawRect.width - m_ControlRectangle.width) * anchor.x + m_ControlRectangle.x;
        m_DrawRectangle.y = drawRect.y + (drawRect.height - m_ControlRectangle.height) * anchor.y + m_ControlRectangle.y;

        base.OnUpdate(m_DrawRectangle, anchor);
    }

	protected override void OnActivated(){
        // The Active setter calls this on every assignment of true, even if the control is already
        // active.
        if (Animated && Active && !Pulsing) {
            m_CurrentScale = 0.0f;
            m_BounceVelocity = ScaleDefaultVelocity;
        }
	}
	
	public override void OnDraw(Rect drawRect){
        if (Active) {
            scaledRect = m_DrawRectangle;
            scaledRect.width *= m_CurrentScale;
            scaledRect.height *= m_CurrentScale;
            scaledRect.x += (m_DrawRectangle.width - scaledRect.width) / 2.0f;
            scaledRect.y += (m_DrawRectangle.height - scaledRect.height) / 2.0f;
			
            // Input.mousePosition starts at the bottom left but GUI rects start at the top left,
            // so y is flipped with Screen.height. This class only ever sets the shared flag.
            if (scaledRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
				IsMouseOverLink = true;
			}
			
            if (GUI.Button(scaledRect, m_ButtonText, m_ButtonStyle)) {
                m_ButtonFunction();
            }
        }
		
		base.OnDraw(drawRect);
	}
}
