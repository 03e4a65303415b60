using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Helpers.Util.Collections
{
	public static class ImmutableValueListExtensions
	{
		/// <summary>
		/// An input that is already a value list is returned as is, without copying.
		/// </summary>
		public static ImmutableValueList<TSource> ToImmutableValueList<TSource>(this IEnumerable<TSource> items)
			=> items is ImmutableValueList<TSource> tObj
				? tObj
				: new ImmutableValueList<TSource>(items.ToImmutableList());
	}

	/// <summary>
	/// Value equality wrapper for ImmutableList.
	/// The standard implementation has to have the same structural aspects of they do not compare correctly.
	/// </summary>
	public sealed class ImmutableValueList<T>
	{
		public ImmutableValueList(ImmutableList<T> items)
		{
			Items = items;
		}

		public ImmutableList<T> Items { get; }
		/// <summary>
		/// Order-sensitive hash matching the element-by-element Equals below.
		/// </summary>
		public override int GetHashCode()
		{
			return Items?.Aggregate(0, (agg, curr) => (agg * 397) ^ (curr != null ? curr.GetHashCode() : 0)) ?? 0;
		}

		public override bool Equals(object obj)
		{
			if (obj is ImmutableValueList<T> other)
			{
				// Lists are equal only when the same items come in the same order.
				return Items.SequenceEqual(other.Items);
			}

			return false;
		}
	}
}
