/*
 * Turns orientation choices into Unity's autorotation flags: PORTRAIT allows both portrait ways,
 * LANDSCAPE allows both landscape sides, and ALL allows all four.
 */
using UnityEngine;

public static class ST_Screen
{
	public enum Orientation
	{
		DEFAULT,
		PORTRAIT,
		LANDSCAPE,
		ALL
	}

	public static void SetOrientation( Orientation iOrientation )
	{
	   Screen.autorotateToPortrait = ( iOrientation == Orientation.ALL || iOrientation == Orientation.PORTRAIT ) ;
	   Screen.autorotateToPortraitUpsideDown = ( iOrientation == Orientation.ALL || iOrientation == Orientation.PORTRAIT ) ;
	   Screen.autorotateToLandscapeLeft = ( iOrientation == Orientation.ALL || iOrientation == Orientation.LANDSCAPE ) ;
	   Screen.autorotateToLandscapeRight = ( iOrientation == Orientation.ALL || iOrientation == Orientation.LANDSCAPE ) ;

		// DEFAULT clears all four flags and leaves Screen.orientation as it is. Any other choice
		// switches to AutoRotation so the flags take effect.
		if( iOrientation != Orientation.DEFAULT )
		{
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
	}
}
