/*
 * Plain serializable data classes. SP_Result ties an identifier and an index to a Sprite.
 * SP_Source carries per-source options for trimming, pivot keeping, and a border of a given size
 * and SP_BorderType. Private [SerializeField] fields let Unity store the values, while the
 * properties expose them.
 */
using System;
using UnityEngine;

[Serializable]
public class SP_Result
{
	[SerializeField]
	private string identifier;

	[SerializeField]
	private int index;

	[SerializeField]
	private Sprite sprite;

	public string Identifier
	{
		get
		{
			return this.identifier;
		}
		set
		{
			this.identifier = value;
		}
	}

	public int Index
	{
		get
		{
			return this.index;
		}
		set
		{
			this.index = value;
		}
	}

	public Sprite Sprite
	{
		get
		{
			return this.sprite;
		}
		set
		{
			this.sprite = value;
		}
	}
}
[Serializable]
public class SP_Source
{
	[SerializeField]
	private string identifier;

	[SerializeField]
	private bool trim = true;

	[SerializeField]
	private bool keepPivot = true;

	[SerializeField]
	private int borderSize = 1;

	[SerializeField]
	private SP_BorderType borderType;

	public string Identifier
	{
		get
		{
			return this.identifier;
		}
		set
		{
			this.identifier = value;
		}
	}

	public bool Trim
	{
		get
		{
			return this.trim;
		}
		set
		{
			this.trim = value;
		}
	}

	public bool KeepPivot
	{
		get
		{
			return this.keepPivot;
		}
		set
		{
			this.keepPivot = value;
		}
	}

	public int BorderSize
	{
		get
		{
			return this.borderSize;
		}
		set
		{
			// Negative sizes clamp to zero, so setting -3 stores 0. Unity deserialization writes
			// the field directly, so serialized values skip this clamp.
			this.borderSize = Mathf.Max(value, 0);
		}
	}

	public SP_BorderType BorderType
	{
		get
		{
			return this.borderType;
		}
		set
		{
			this.borderType = value;
		}
	}
}
public enum SP_BorderType
{
	Transparent,
	Clamp,
	Repeat
}
