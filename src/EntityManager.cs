/*
 * A single registry that maps entity IDs to entities. Registering an ID again replaces the earlier
 * entity, and a lookup of an unknown ID returns null.
 */
using UnityEngine;
using System.Collections.Generic;

///实体管理类: 通过ID查找已注册的实体
public class EntityManager
{
	private static EntityManager instance;
	private Dictionary<int, BaseGameEntity> entityMap = new Dictionary<int, BaseGameEntity>();

	public static EntityManager Instance()
	{
		if (instance == null)
		{
			instance = new EntityManager();
		}
		return instance;
	}

	public void RegisterEntity(BaseGameEntity entity)
	{
		entityMap[entity.ID()] = entity;
	}

	//没有该ID的实体(或已销毁)时返回null
	public BaseGameEntity GetEntityFromID(int id)
	{
		BaseGameEntity entity;
		if (entityMap.TryGetValue(id, out entity) && entity != null)
		{
			return entity;
		}
		return null;
	}

	public void RmoveAllEntity()
	{
		// After clearing, every entity, including the role, must register again before it can
		// receive messages.
		entityMap.Clear();
	}
}
