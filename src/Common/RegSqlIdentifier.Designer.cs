namespace Renlerio.RegexLib.Common {
    
    
/// <summary>
/// <para>Validation expression for matching a valid SQL Identifier with name parts 
/// (e.g. &quot;Courses&quot;, &quot;dbo.Customers&quot;) that supports Unicode character classes.
/// The first name part is captured in group #1 and the last dotted name part in group #2.</para> 
/// <para>Square brackets are not allowed in the body of the name (for simplifying SQL injection checking)</para>
/// </summary>
/// <remarks>
/// <para>Valid examples: &quot;_@UnderScore&quot;, &quot;Level__9__Table&quot;,
/// &quot;__level__0__table__&quot;, &quot;Notification_X612_14&quot;, 
/// &quot;Site@Site@Site@Site@Site@Site@Site@S&quot;, &quot;dbo.customers&quot;,
/// &quot;[MyServer].[MyDatabase].[dbo].[MyTable]&quot;</para>
/// </remarks>
public class RegSqlIdentifier: System.Text.RegularExpressions.Regex {
    
    public RegSqlIdentifier() :
            base("^[@#]{0,2}(\\[?[A-Z_][\\w_@$#]*\\]?)(?:\\.(\\[?[A-Z_][\\w_@$#]*\\]?))" +
                "{0,3}$", (System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline)) {
    }
}
}
