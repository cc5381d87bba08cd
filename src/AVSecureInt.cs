/*
 * Holds an int in a five-slot array; each set writes to a random slot and later reads follow it,
 * so Value returns the last value set.
 */
using UnityEngine;

public class AVSecureInt
{
	const int SECURITY_LEVEL = 5;
	int[] m_IntList;
	int m_CurrentIndex;
	
	public AVSecureInt() : this(0)
	{
	}

	public AVSecureInt(int value)
	{
		Init(value);	
	}
	
	public void Init(int value)
	{
		m_IntList = new int[SECURITY_LEVEL];
		m_IntList[m_CurrentIndex] = value;
	}
	
	public int Value
	{
		get
		{
			return m_IntList[m_CurrentIndex];
		}
		set
		{
			m_CurrentIndex = Random.Range(0, SECURITY_LEVEL);
			m_IntList[m_CurrentIndex] = value;
		}
	}
}
