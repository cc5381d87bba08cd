/*
 * Draws a text label at an anchored position inside its parent rect, recomputing that position
 * only when the parent rect changes.
 */
using UnityEngine;

public class GUILabelControl : GUIControl{
	public string DrawText;
	
	protected GUIStyle m_DrawStyle;
	
	private Rect m_PreviousDrawRect;
	
	public GUILabelControl(string text, Rect drawRect, GUIStyle style, AVScaleType scaleType){
		DrawText = text;
		m_DrawStyle = style;
		
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		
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
		
		// The cached rect starts as all zeros, so the first update with a non-zero parent rect
		// recomputes; a changed anchor alone does not.
		if (m_PreviousDrawRect != drawRect){
			m_PreviousDrawRect = drawRect;
			
			m_DrawRectangle = new Rect(
				drawRect.x + (drawRect.width - m_ControlRectangle.width) * anchor.x + m_ControlRectangle.x,
				drawRect.y + (drawRect.height - m_ControlRectangle.height) * anchor.y + m_ControlRectangle.y,
				m_ControlRectangle.width,
				m_ControlRectangle.height);
		}
		
		base.OnUpdate(m_DrawRectangle, anchor);
	}
	
	public override void OnDraw(Rect drawRect){
		if (!Active) return;
		
		// Skips the label when it lies wholly left or right of drawRect; vertical position is not
		// tested.
		if (m_DrawRectangle.x + m_DrawRectangle.width > drawRect.x && m_DrawRectangle.x < drawRect.x + drawRect.width){
			GUI.Label(m_DrawRectangle, DrawText, m_DrawStyle);
		}
		base.OnDraw(drawRect);
	}
}
