/*
 * A container whose draw rect is its scaled rectangle, offset and enlarged by the parent rect. It
 * draws nothing itself and passes the parent rect to its children.
 */
using UnityEngine;

public class GUIRectangleControl : GUIControl{
	protected Texture2D m_DrawTexture;
	
	public GUIRectangleControl(Rect drawRect, AVScaleType scaleType){
		m_ControlRectangle = ScaleRectByScaleType(drawRect, scaleType);
	}
	
	public override void OnUpdate(Rect drawRect){
		m_DrawRectangle = new Rect(
			m_ControlRectangle.x + drawRect.x,
			m_ControlRectangle.y + drawRect.y,
			m_ControlRectangle.width + drawRect.width,
			m_ControlRectangle.height + drawRect.height);
		
		base.OnUpdate(drawRect);
	}
	
	public override void OnDraw(Rect drawRect){
		base.OnDraw(drawRect);
	}
}
