namespace Renlerio.RegexLib.Common {
    
    
/// <summary>
/// <para>Used to extract simple type name from assembly qualified name.</para>
/// </summary>
/// <remarks>
/// <para>Valid example, regular expression: &quot;(?'TYPENAME'.*?), Version&quot;;
/// &quot;System.String, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089&quot;.</para>
/// </remarks>
public class RegExtractSimpleTypeName: System.Text.RegularExpressions.Regex {
    
    public RegExtractSimpleTypeName() :
            base("(?\'TYPENAME\'.*?), Version", (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)) {
    }
}
}
