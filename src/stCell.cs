/*
 * Holds one cell of a grid: its position, direction, type and theme, links to up to four compass
 * neighbours, and lists of objects placed on it. The three-argument constructor gives each cell a
 * sequential id from a static counter; the empty constructor leaves id at 0. Assigning CellModel
 * also copies the collision areas of a CellCollisionManager found under the model.
 */
using UnityEngine;
using System.Collections.Generic;


public class stCell{
	private static int idIndex=0;
	
	public Vector3 CellPosition;
	public enCellDir CellDirection;
	public enCellDir CellDirectionSecondary = enCellDir.None;
	public enCellType CellType;
	public enCellTheme CellTheme;
    
    public csGranRun.AGArtSet ArtSet;
	
	public MeshRenderer CellModelRenderer;
	
	// Supplemental
	public stCell NeighbourN;
	public stCell NeighbourS;
	public stCell NeighbourE;
	public stCell NeighbourW;
	public GameObject DecoN;
	public GameObject DecoS;
	public GameObject DecoE;
	public GameObject DecoW;
	public PowerUpObject PowerUp;
	public List<GameObject> m_deco = new List<GameObject>();
	public List<Coin> m_Coins = new List<Coin>();
	public List<GameObject> m_mines = new List<GameObject>();
	public List<PowerUpObject> m_Powerups = new List<PowerUpObject>();
	public List<GameObject> m_Chavs = new List<GameObject>();
	public List<LineRenderer> m_Cables = new List<LineRenderer>();
	public CarSceneryObjectManager CarManager;
	
	private GameObject _CellModel;
	public GameObject CellModel{
		get{ return _CellModel; }
		set{
			_CellModel = value;
			// The assigned model must not be null; if no manager is found, the previous
			// ContainedCollisionAreas stay.
			CellCollisionManager manager = _CellModel.GetComponentInChildren<CellCollisionManager>();
			if (manager != null){
				ContainedCollisionAreas = manager.CollisionAreas;
			}
		}
	}	
	public CellCollisionArea[] ContainedCollisionAreas;
	
	public bool Visited = false;
	public int id;
	public bool RezUsedOnCell = false;
	public bool LeftRightSoundUsed = false;
    public string DeathReason;
	public AudioClip DeathSoundEffect;
	
	public bool ForcedCellType;
	
	public stCell(){
	}
	
	public stCell(Vector3 cellPosition, enCellDir cellDirection, enCellType cellType){
		CellPosition = cellPosition;
		CellDirection = cellDirection;
		CellType = cellType;
		CellTheme = enCellTheme.CurrentPack;
		NeighbourN = null;
		NeighbourS = null;
		NeighbourE = null;
		NeighbourW = null;
		id = idIndex;
		idIndex++;
		DeathReason = "UnknownCause";
	}	
	
	public stCell GetNeighbour(){
		// Returns the first non-null neighbour in N, S, E, W order, or null.
		if(NeighbourN != null) return NeighbourN;
		if(NeighbourS != null) return NeighbourS;
		if(NeighbourE != null) return NeighbourE;
		if(NeighbourW != null) return NeighbourW;
		return null;
	}
	
	public bool IsCorner(){
		// A cell is a corner when it has a neighbour on the axis perpendicular to its direction,
		// such as a North cell with an East neighbour. Any other direction gives false.
		if(CellDirection == enCellDir.North)
			if(NeighbourE != null || NeighbourW != null) return true;
		if(CellDirection == enCellDir.South)
			if(NeighbourE != null || NeighbourW != null) return true;
		if(CellDirection == enCellDir.East)
			if(NeighbourN != null || NeighbourS != null) return true;
		if(CellDirection == enCellDir.West)
			if(NeighbourN != null || NeighbourS != null) return true;
		return false;
	}

}
