/*
 * Draws a Texture2D, or the Texture of a SmartTexture2D, at an anchored position inside the parent
 * rect with optional alpha. The constructors differ only in texture type and in whether they set
 * Anchor before placing the rectangle. OnUpdate repositions only when the parent rect changes and
 * does not check Active, while OnDraw checks Active and culls horizontally.
 */
using UnityEngine;

public class GUITextureControl : GUIControl{
    public Texture2D DrawTexture;
	public float Alpha = 1.0f;
    /// <summary>
    /// When both DrawTexture and DrawTex are set, both are drawn, DrawTexture first.
    /// </summary>
    public SmartTexture2D DrawTex;
	
	/// <summary>
	/// Starts as an all-zero Rect, so the first update with any other parent rect places the
	/// control.
	/// </summary>
	private Rect m_PreviousDrawRect;
	
	public GUITextureControl(Texture2D tex, Rect drawRect, AVScaleType scaleType){
		DrawTexture = tex;
		
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		
		m_DrawRectangle = new Rect(
			drawRect.x + (drawRect.width - m_ControlRectangle.width) * Anchor.x + m_ControlRectangle.x,
			drawRect.y + (drawRect.height - m_ControlRectangle.height) * Anchor.y + m_ControlRectangle.y,
			m_ControlRectangle.width,
			m_ControlRectangle.height);
	}
	
	public GUITextureControl(Texture2D tex, Rect drawRect, AVScaleType scaleType, Vector2 anchor){
		DrawTexture = tex;
		
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		Anchor = anchor;
		
		m_DrawRectangle = new Rect(
			drawRect.x + (drawRect.width - m_ControlRectangle.width) * Anchor.x + m_ControlRectangle.x,
			drawRect.y + (drawRect.height - m_ControlRectangle.height) * Anchor.y + m_ControlRectangle.y,
			m_ControlRectangle.width,
			m_ControlRectangle.height);
	}
	
	public GUITextureControl(SmartTexture2D tex, Rect drawRect, AVScaleType scaleType){
		DrawTex = tex;
		
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
		
		m_DrawRectangle = new Rect(
			drawRect.x + (drawRect.width - m_ControlRectangle.width) * Anchor.x + m_ControlRectangle.x,
			drawRect.y + (drawRect.height - m_ControlRectangle.height) * Anchor.y + m_ControlRectangle.y,
			m_ControlRectangle.width,
			m_ControlRectangle.height);
	}
	
	public GUITextureControl(SmartTexture2D tex, Rect drawRect, AVScaleType scaleType, Vector2 anchor){
		DrawTex = tex;
		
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
		if (m_PreviousDrawRect != drawRect){
			m_PreviousDrawRect = drawRect;
			
			// Only x and y change; width and height stay as the constructor set them.
			m_DrawRectangle.x = drawRect.x + (drawRect.width - m_ControlRectangle.width) * anchor.x + m_ControlRectangle.x;
			m_DrawRectangle.y = drawRect.y + (drawRect.height - m_ControlRectangle.height) * anchor.y + m_ControlRectangle.y;
		}
		
		// Children receive this control's rect, not the parent's.
		base.OnUpdate(m_DrawRectangle, anchor);
	}
	
	public override void OnDraw(Rect drawRect){
		
		if (Active) {
			// Culling tests only horizontal overlap with drawRect.
			if (DrawTexture != null && (m_DrawRectangle.x + m_DrawRectangle.width > drawRect.x && m_DrawRectangle.x < drawRect.x + drawRect.width)) {
				// A non-opaque alpha tints GUI.color for this one draw, then sets it to white
				// rather than back to the colour used before.
				if (Alpha != 1) {
					GUI.color = new Color(1, 1, 1, Alpha);
					GUI.DrawTexture(m_DrawRectangle, DrawTexture);
					GUI.color = Color.white;
				} else {
					GUI.DrawTexture(m_DrawRectangle, DrawTexture);
				}
			}
			
			if (DrawTex != null && (m_DrawRectangle.x + m_DrawRectangle.width > drawRect.x && m_DrawRectangle.x < drawRect.x + drawRect.width)) {
				if (Alpha != 1) {
					GUI.color = new Color(1, 1, 1, Alpha);
					GUI.DrawTexture(m_DrawRectangle, DrawTex.Texture);
					GUI.color = Color.white;
				} else {
					GUI.DrawTexture(m_DrawRectangle, DrawTex.Texture);
				}
			}
		}
		
		base.OnDraw(drawRect);
	}
}
