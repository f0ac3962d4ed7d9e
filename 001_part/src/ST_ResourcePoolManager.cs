/*
 * Keeps one ST_ResourcePool per resource path and lets pools be listed under group names.
 * RegisterResource creates a pool the first time it sees a path and returns that same pool
 * afterwards. GetObject takes an instance from a registered pool. On destruction every pool is
 * terminated, which destroys its idle instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class ST_ResourcePoolManager : ST_Singleton<ST_ResourcePoolManager>
{
	private Transform	mTransform		= null;
	private Dictionary<string, ST_ResourcePool>	mPools	= null;

	private Dictionary<string, List<ST_ResourcePool>>	mGroups	= null;

	public ST_ResourcePool RegisterResource( string iGroupName, string iPath )
	{
		ST_ResourcePool	lResourcePool = RegisterResource( iPath );
		List<ST_ResourcePool>	lGroup	= GetGroup( iGroupName );

		// A group is created on first use. A pool is added to it at most once, but may belong to
		// several groups.
		if( lGroup == null )
		{
			lGroup = new List<ST_ResourcePool>();
			mGroups.Add( iGroupName, lGroup );
		}

		if( !lGroup.Contains( lResourcePool ) )
			lGroup.Add( lResourcePool );

		return lResourcePool;
	}

	public ST_ResourcePool RegisterResource( string iPath )
	{
		ST_ResourcePool	lResourcePool = GetPool( iPath );

		if( lResourcePool == null )
		{
			// New pools are made as components, passing the name "Pool" and the manager's
			// transform.
			lResourcePool = ST_Unity.CreateComponent<ST_ResourcePool>( "Pool", mTransform );
			lResourcePool.Initialize( iPath );
			mPools.Add( iPath, lResourcePool );
		}

		return lResourcePool;
	}

	public List<ST_ResourcePool> GetGroup( string iGroupName )
	{
		return mGroups.ContainsKey( iGroupName ) ? mGroups[ iGroupName ] : null;
	}

	public ST_ResourcePool GetPool( string iPath )
	{
		return mPools.ContainsKey( iPath ) ? mPools[ iPath ] : null;
	}

	public T_COMPONENT GetObject<T_COMPONENT>( string iPath, Transform iParent = null )
		where T_COMPONENT : Component
	{
		ST_ResourcePool	lResourcePool = GetPool( iPath );

		// An unregistered path gives null rather than loading anything.
		return ( lResourcePool != null )
				? lResourcePool.Get<T_COMPONENT>( iParent ) : null;
	}

	protected override void Initialize()
	{
		mTransform	= transform;
		mPools		= new Dictionary<string, ST_ResourcePool>();
		mGroups		= new Dictionary<string, List<ST_ResourcePool>>();
	}

	private void OnDestroy()
	{
		foreach( List<ST_ResourcePool> lGroup in mGroups.Values )
		{
			lGroup.Clear();
		}
		mGroups.Clear();
		mGroups = null;

		foreach( ST_ResourcePool lPool in mPools.Values )
		{
			lPool.Terminate();
		}
		mPools.Clear();
		mPools = null;
	}
}
