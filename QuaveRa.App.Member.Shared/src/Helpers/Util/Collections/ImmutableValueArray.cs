using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Helpers.Util.Collections
{
	public static class ImmutableValueArrayExtensions
	{
		/// <summary>
		/// An input that is already a value array is returned as is, without copying.
		/// </summary>
		public static ImmutableValueArray<TSource> ToImmutableValueArray<TSource>(this IEnumerable<TSource> items) =>
			items is ImmutableValueArray<TSource> tObj
				? tObj
				: new ImmutableValueArray<TSource>(items.ToImmutableArray());
	}

	/// <summary>
	/// Value equality wrapper for immutable array.
	/// The standard implementation has to have the same structural aspects of they do not compare correctly.
	/// </summary>
	public sealed class ImmutableValueArray<T>
	{
		public ImmutableValueArray(ImmutableArray<T> items)
		{
			Items = items;
		}

		public ImmutableArray<T> Items { get; }
		/// <summary>
		/// Order-sensitive hash: each step multiplies by 397 and XORs, so reordered items usually
		/// hash differently. For [1, 2] it is (0*397^1)*397^2 = 399.
		/// </summary>
		public override int GetHashCode()
		{
			return Items.Aggregate(0, (agg, curr) => (agg * 397) ^ (curr != null ? curr.GetHashCode() : 0));
		}

		public override bool Equals(object obj)
		{
			if (obj is ImmutableValueArray<T> other)
			{
				// A default ImmutableArray in either wrapper throws here, since SequenceEqual
				// enumerates it.
				return Items.SequenceEqual(other.Items);
			}

			return false;
		}
	}
}
