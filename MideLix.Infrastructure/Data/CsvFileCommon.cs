using System;

namespace MideLix.Infrastructure.Data;

/// <summary>
/// Shared base that keeps the delimiter, quote and line-break characters in one array.
/// </summary>
public abstract class CsvFileCommon
{
    /// <summary>
    /// Index of delimiter in SpecialChars
    /// </summary>
    private const int DelimiterIndex = 0;

    /// <summary>
    /// Index of quote in SpecialChars
    /// </summary>
    private const int QuoteIndex = 1;

    /// <summary>
    /// Delimiter lives in slot 0 and Quote in slot 1, so their setters rewrite this array in place
    /// and any scan over SpecialChars sees the new characters. Each instance gets its own array.
    /// </summary>
    protected char[] SpecialChars = new char[] { ',', '"', '\r', '\n' };

    public char Delimiter
    {
        get { return SpecialChars[DelimiterIndex]; }
        set { SpecialChars[DelimiterIndex] = value; }
    }

    public char Quote
    {
        get { return SpecialChars[QuoteIndex]; }
        set { SpecialChars[QuoteIndex] = value; }
    }
}
public enum EmptyLineBehavior
{
    /// <summary>
    /// An empty line is interpreted as a line with zero columns.
    /// </summary>
    NoColumns,

    /// <summary>
    /// An empty line is interpreted as a line with a single empty column.
    /// </summary>
    EmptyColumn,

    /// <summary>
    /// An empty line is skipped over as though it was not there.
    /// </summary>
    Ignore,

    /// <summary>
    /// Stop processing on an empty line.
    /// </summary>
    EndOfFile
}
