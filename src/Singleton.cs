/*
 * Keeps one T per type, created by Activator when Singleton<T> is first used and read through me.
 */
using System;

public class Singleton<T> where T : new()
{
    protected static T instance = System.Activator.CreateInstance<T>();

    protected Singleton() { }

    public static T me
    {
        get
        {
            return Singleton<T>.instance;
        }
    }
}
