/*
 * Base node of a GUI tree: each control holds child controls and forwards OnUpdate and OnDraw to
 * them, while subclasses place themselves within a parent rect and draw. Call OnUpdate before
 * OnDraw, since OnDraw loops over the child count recorded by the latest OnUpdate or
 * SetActiveRecursively.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIControl{
    protected const float ScaleSpeed = 5f;
    protected const float ScaleDefaultVelocity = 1f;
    protected const float ScaleGravity = 0.4f;
	
	public static bool IsMouseOverLink = false;
	
	protected Rect m_DrawRectangle;
	protected Rect m_ControlRectangle;
	
	private bool _Active = true;
	public bool Active{
		get{
			return _Active;
		}
		set{
			_Active = value;	
			// Assigning true calls OnActivated every time, even when already active; the field's
			// initial true does not call it.
			if (value == true) OnActivated();
		}
	}
	
	public List<GUIControl> Children = new List<GUIControl>();
	
	public GUIControl(){
		
	}
	
	public GUIControl AddChild(GUIControl child){
		Children.Add(child);
		return child;
	}
	
	public Vector2 Anchor = new Vector2(0, 0);
	
	public virtual void OnUpdate(Rect drawRect){
		OnUpdate(drawRect, Vector2.zero);
	}
	
	int m_ChildrenCount;
	int i;
	
	public virtual void OnUpdate(Rect drawRect, Vector2 anchor){
		// Children receive only the rect, so each resolves its own Anchor; the anchor argument is
		// not passed down.
		m_ChildrenCount = Children.Count;
		for(i = 0; i < m_ChildrenCount; i++){
			Children[i].OnUpdate(drawRect);
		}
	}
	
	public virtual void OnDraw(Rect drawRect){
		for(i = 0; i < m_ChildrenCount; i++){
			Children[i].OnDraw(drawRect);
		}
	}
	
	public void SetActiveRecursively(bool active){
		Active = active;
		m_ChildrenCount = Children.Count;
		for(i = 0; i < m_ChildrenCount; i++){
			Children[i].SetActiveRecursively(active);
		}
	}
	
	protected virtual void OnActivated(){
		
	}	

	protected Rect ScaleRectByScaleType(Rect src, AVScaleType scaleType){
		switch(scaleType){
		case AVScaleType.Width:
			return new Rect(
				src.x * DrawingSettings.WidthMultiplier,
				src.y * DrawingSettings.WidthMultiplier,
				src.width * DrawingSettings.WidthMultiplier,
				src.height * DrawingSettings.WidthMultiplier
			);
		case AVScaleType.Height:
			return new Rect(
				src.x * DrawingSettings.HeightMultiplier,
				src.y * DrawingSettings.HeightMultiplier,
				src.width * DrawingSettings.HeightMultiplier,
				src.height * DrawingSettings.HeightMultiplier
			);
		case AVScaleType.Both:
			return new Rect(
				src.x * DrawingSettings.WidthMultiplier,
				src.y * DrawingSettings.HeightMultiplier,
				src.width * DrawingSettings.WidthMultiplier,
				src.height * DrawingSettings.HeightMultiplier
			);
		}
		// Multiplies each component by the chosen factors: Width with WidthMultiplier 2 turns (10,
		// 20, 30, 40) into (20, 40, 60, 80). Any other scale type returns src unchanged.
		return src;
	}
}
