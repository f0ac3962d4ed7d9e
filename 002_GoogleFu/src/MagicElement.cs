/*
 * Models a three-way element cycle for scaling damage. An element is built from the enum or from a
 * lowercase name, and GetDamageRate rates another element against this one.
 */
using UnityEngine;

public class MagicElement
{
	public enum ELEMENT
	{
		NONE,
		FIRE,
		WATER,
		TREE,
	}

	ELEMENT elementType;

	public MagicElement(ELEMENT _type)
	{
		elementType = _type;
	}

	public MagicElement(string _type)
	{
		elementType = ConvertElement(_type);
	}

	public static ELEMENT ConvertElement(string _element)
	{
		// Any string not listed, including mixed case such as "Fire", falls back to FIRE.
		var e = ELEMENT.FIRE; // default
		
		switch(_element){
			case "none" : e = ELEMENT.NONE; 	break;
			case "fire" : e = ELEMENT.FIRE; 	break;
			case "water" : e = ELEMENT.WATER; 	break;
			case "tree" : e = ELEMENT.TREE; 	break;
		}
		
		return e;
	}

	public float GetDamageRate(ELEMENT otherElement)
	{
		float result = 1.0f;
		// Fire beats tree, water beats fire, tree beats water. The rate is 2.0 when otherElement
		// beats this element, 0.8 when this element beats it, and 1.0 for equal elements or when
		// either one is NONE.
		switch (otherElement) {
			case ELEMENT.NONE :
				result = 1.0f;
				break;
			case ELEMENT.FIRE	:
				if (elementType == ELEMENT.TREE) {
					result = 2.0f;
				} else if (elementType == ELEMENT.WATER) {
					result = 0.8f;
				}
				break;
			case ELEMENT.WATER :
				if (elementType == ELEMENT.FIRE) {
					result = 2.0f;
				} else if (elementType == ELEMENT.TREE) {
					result = 0.8f;
				}
				break;
			case ELEMENT.TREE:
				if (elementType == ELEMENT.WATER) {
					result = 2.0f;
				} else if (elementType == ELEMENT.FIRE) {
					result = 0.8f;
				}
				break;
		}
		return result;
	}
}
