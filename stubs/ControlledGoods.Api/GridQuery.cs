// Part of the stand-in for the back-end API that the client calls (in-memory data).
using System.Linq.Dynamic.Core;

namespace ControlledGoods.Api;

/// <summary>
/// Applies a Radzen grid's filter and order strings (Dynamic LINQ over the grid's own column
/// names) to rows carrying those names, then pages them.
/// </summary>
public static class GridQuery
{
    public static (List<T> Page, int TotalCount) Apply<T>(IEnumerable<T> rows, string? filter, string? order, int? skip, int? take)
    {
        IQueryable<T> query = rows.AsQueryable();
        if (!string.IsNullOrWhiteSpace(filter))
        {
            query = query.Where(filter);
        }
        if (!string.IsNullOrWhiteSpace(order))
        {
            // Radzen orders nested columns as np(A.B), which is not a plain property or field.
            query = query.OrderBy(new ParsingConfig { RestrictOrderByToPropertyOrField = false }, order);
        }
        int totalCount = query.Count();
        query = query.Skip(skip ?? 0);
        if (take != null)
        {
            query = query.Take(take.Value);
        }
        return (query.ToList(), totalCount);
    }
}
