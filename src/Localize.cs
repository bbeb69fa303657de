using System;
using System.Linq.Expressions;

/// <summary>
/// Gives a message's text by its key, the name of its member in Messages.
/// </summary>
public class Localize
{
	public static Localize Instance = new Localize();

	public static string GetMemberName<T>(Expression<Func<T>> member)
	{
		return ((MemberExpression)member.Body).Member.Name;
	}

	public string GetTextValue(string key)
	{
		return (string)typeof(Messages).GetField(key).GetValue(null);
	}
}
