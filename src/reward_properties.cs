using UnityEngine;

/// <summary>
/// One reward handed to rewarder.give_reward, and one entry of the banner lists. A struct, so the
/// lists hold copies and rewarder replaces an entry to change it.
/// </summary>
public struct reward_properties
{
	public constants.reward_type reward_type;
	public int high_height;
	public TextMesh player_hieght_banner_text;
	public block_manager.block_class player_brick_sprite;
	public TextMesh player_username_text;
	public string player_username_string;
	public Vector3 banner_position;
}
