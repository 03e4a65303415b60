using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Helpers.Util.Collections
{
	public static class ImmutableValueHashSetExtensions
	{
		/// <summary>
		/// An input that is already a value hash set is returned as is; otherwise duplicates
		/// collapse.
		/// </summary>
		public static ImmutableValueHashSet<TSource> ToImmutableValueHashSet<TSource>(this IEnumerable<TSource> items)
			=> items is ImmutableValueHashSet<TSource> tImmutable
				? tImmutable
				: new ImmutableValueHashSet<TSource>(items.ToImmutableHashSet());
	}

	/// <summary>
	/// Value equality wrapper for ImmutableHashSet.
	/// The standard implementation has to have the same structural aspects of they do not compare correctly.
	/// </summary>
	public sealed class ImmutableValueHashSet<T>
	{
		public ImmutableValueHashSet(ImmutableHashSet<T> items)
		{
			Items = items;
		}

		public ImmutableHashSet<T> Items { get; }

		/// <summary>
		/// The hash follows enumeration order, so equal sets built in different orders may hash
		/// differently.
		/// </summary>
		public override int GetHashCode()
		{
			return Items?.Aggregate(0, (agg, curr) => (agg * 397) ^ (curr != null ? curr.GetHashCode() : 0)) ?? 0;
		}

		/// <summary>
		/// Immutable collections are just wrappers of tree data structure. So the Equal fails to compare
		/// when there is different in the structure of tree. Even if the elements in two collection are same.
		/// </summary>
		/// <param name="obj">other value</param>
		/// <returns>boolean for equality</returns>
		public override bool Equals(object obj)
		{
			if (obj is ImmutableValueHashSet<T> other)
			{
				// SequenceEqual compares in enumeration order, so sets with equal members can
				// still compare unequal when their iteration order differs.
				return Items.SequenceEqual(other.Items);
			}

			return false;
		}
	}
}
