/*
 * Menu state base: init builds menu_object from m_menu_state_prefabs[menu_type], and shutdown
 * removes it.
 */
using UnityEngine;

public abstract class menu_base
{
	public int menu_type;
	protected GameObject menu_object;
	protected menu_manager m_manager;
	public abstract void init(menu_manager manager);
	public abstract void input();
	public abstract void shutdown();			
}
