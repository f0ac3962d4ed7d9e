/*
 * Pools floating UI elements under one singleton. Start pre-creates cacheCount inactive flow-text
 * labels and gauge bars, and each spawn method reuses the first inactive one it finds. When no
 * gauge bar is free, the pool grows; when no flow text is free, the text is dropped. Init sets the
 * starting height for debug text.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISpawnManager : MonoSingleton<UISpawnManager>
{
	public GameObject parentPanel;
	public GameObject flowTextLabel;
	public GameObject guagebarPrefab;
	public GameObject outlineIconPrefab;
	public int cacheCount = 20;
	private List<GameObject> uiList;
	private List<GameObject> uiGuagebarList;

    //debug
    public bool bDebug = false;
    /// <summary>
    /// Screen-space Y for the next debug text line, starting at 80% of screen height.
    /// </summary>
    private float currentY;



    public override void Init( )
    {
        base.Init( );

        currentY = Screen.height * 0.8f;
    }


	void Start( )
	{

		this.uiList = new List<GameObject>( );
		for( int i = 0; i < this.cacheCount; i++ )
		{
			GameObject go = Instantiate( this.flowTextLabel ) as GameObject;
			go.transform.parent = base.transform;
			// Being inactive is what marks an element as free for the spawn methods.
			go.SetActive( false );
			this.uiList.Add( go );
		}

		this.uiGuagebarList = new List<GameObject>( );
		for( int i = 0; i < this.cacheCount; i++ )
		{
			GameObject go = Instantiate( this.guagebarPrefab ) as GameObject;
			go.transform.parent = base.transform;
			go.SetActive( false );
			this.uiGuagebarList.Add( go );
		}
	}

	public GameObject GuageBarSpawn( GameObject follow )
	{
		foreach( var ui in this.uiGuagebarList )
		{
			if( !ui.activeSelf )
			{
				ui.GetComponent<FloatingElement>( ).SpawnAt( follow, this.parentPanel.transform, true );
				return ui;
			}
		}


		// 캐시된 ui가 없으니 추가함,.
		GameObject go = Instantiate( this.guagebarPrefab ) as GameObject;
		go.transform.parent = base.transform;
		go.GetComponent<FloatingElement>( ).SpawnAt( follow, this.parentPanel.transform, true );
		this.uiGuagebarList.Add( go );
		return go;
	}

	public void FlowTextSpawn( Vector3 pos, string text, Color color )
	{
		foreach( var ui in this.uiList )
		{
			if( !ui.activeSelf )
			{
				var f = ui.GetComponent<FlowText>( );
				f.Text = text;
				f.TextColor = color;
				f.SpawnAt( this.gameObject, pos, this.parentPanel.transform, false );
				// Only the first free label is used. If all labels are active, nothing is shown.
				break;
			}
		}
	}

	public void FlowTextSpawn( GameObject followOb, string text, Color color )
	{
		foreach( var ui in this.uiList )
		{
			if( !ui.activeSelf )
			{
				var f = ui.GetComponent<FlowText>( );
				f.Text = text;
				f.TextColor = color;
				f.SpawnAt( followOb, this.parentPanel.transform, false );
				break;
			}
		}
	}

	public GameObject OutlineIconSpawn( GameObject target )
	{
		// Not pooled: each call creates a new icon under parentPanel and resets its scale to one.
		var go = Instantiate( this.outlineIconPrefab ) as GameObject;
		go.transform.parent = parentPanel.transform;
		go.transform.localScale = Vector3.one;
		var outlineIcon = go.GetComponent<OutlineIcon>( );
		outlineIcon.targetObject = target;
		return go;
	}
	public void FlowTextSpawn( string text )
	{
		if( bDebug == false )
			return;

		foreach( var ui in this.uiList )
		{
			if( !ui.activeSelf )
			{
				var f = ui.GetComponent<FlowText>( );
				f.Text = text;
				f.TextColor = Color.white;
				// Centred horizontally at currentY, converted to world space through the main
				// camera.
				f.SpawnAt( this.gameObject, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f, currentY, 0)), this.parentPanel.transform, false );				

                // Each line moves down 2.5% of screen height. On a 1000-pixel screen, lines go
                // 800, 775, … 200, and the next step (175) resets to 800.
                currentY -= Screen.height*0.025f;
                if( currentY < Screen.height * 0.2f )
                    currentY = Screen.height * 0.8f;
				break;
			}
		}
	}
}
