/*
 * Reuses instances of one prefab, loaded from Resources by path, by keeping idle ones on a stack.
 * Initialize sets the path and Reserve pre-fills the stack. Get pops an idle instance, or
 * instantiates a new one, and parents it under the caller. Release parents an instance back under
 * the pool and pushes it. Awake creates the stack, so it must run before any of these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ST_ResourcePool : MonoBehaviour
{
	private Transform	mTransform		= null;
	private string		mResourcePath	= null;
	private Stack<ST_PooledResource>	mResources		= null;

	public void Initialize( string iResourcePath )
	{
		// The first path sticks; later calls are ignored until Terminate sets it back to null.
		if( mResourcePath != null )
			return;

		mResourcePath = iResourcePath;
	}

	public void Reserve( int iCount )
	{
		ST_PooledResource	lResource = GetResource();

		// Only idle instances count: with 3 pooled and iCount 5, two are created; with 5 or more,
		// none are.
		while( mResources.Count < iCount )
		{
			ST_PooledResource	lInstance =
				ST_Unity.Instantiate<ST_PooledResource>( lResource, mTransform );
			lInstance.Initialize( mResourcePath );

			Release( lInstance );
		}

		lResource = null;
	}

	public void Clear()
	{
		// Instances handed out by Get and not yet released are not on the stack, so Clear does not
		// destroy them.
		foreach( ST_PooledResource lInstance in mResources )
		{
			Object.Destroy( lInstance.gameObject );
		}

		mResources.Clear();
	}

	public void Terminate()
	{
		Clear();

		mResourcePath = null;
	}

	public T_COMPONENT Get<T_COMPONENT>( Transform iParent = null )
		where T_COMPONENT : Component
	{
		return Get( iParent ).GetComponent<T_COMPONENT>();
	}

	public ST_PooledResource Get( Transform iParent = null )
	{
		ST_PooledResource	lInstance = ( mResources.Count > 0 ) ? mResources.Pop() : null;
		if( lInstance == null )
			lInstance = CreateInstance();

		lInstance.transform.parent = iParent;

		lInstance.Pop();

		return lInstance;
	}

	public void Release<T_COMPONENT>( T_COMPONENT iInstance )
		where T_COMPONENT : Component
	{
		Release( iInstance.GetComponent<ST_PooledResource>() );
	}

	public void Release( ST_PooledResource iInstance )
	{
		iInstance.Push();
		iInstance.transform.parent = mTransform;

		mResources.Push( iInstance );
	}

	private ST_PooledResource CreateInstance()
	{
		ST_PooledResource	lResource = GetResource();
		ST_PooledResource	lInstance = ST_Unity.Instantiate<ST_PooledResource>( lResource, mTransform );

		lResource = null;

		lInstance.Initialize( mResourcePath );

		return lInstance;
	}

	private ST_PooledResource GetResource()
	{
		return Resources.Load( mResourcePath, typeof( ST_PooledResource ) ) as ST_PooledResource;
	}

	private void Awake()
	{
		mTransform		= transform;
		mResourcePath	= null;
		mResources		= new Stack<ST_PooledResource>();
	}
}
