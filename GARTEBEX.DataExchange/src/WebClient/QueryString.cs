/*
 * Builds a request address from a base and a relative path, collects name/value pairs through
 * AddValue, and joins both in ToString into one URL with an escaped query string. The
 * parameterless constructor leaves the address out, so only the query part is rendered.
 */
using System;
using System.Text;
using System.Collections.Specialized;

namespace GARTEBEX.DataExchange.WebClient
{
  public class QueryString
  {
    #region Data Members

    protected Uri m_oUri;
    protected NameValueCollection m_oNameValues = new NameValueCollection();

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor for the Query String object.
    /// </summary>
    /// <param name="sBaseUri">Base Uri Address.</param>
    /// <param name="sRelativeUri">Relative Uri Address</param>
    public QueryString( string sBaseUri, string sRelativeUri )
    {
      string sBase = sBaseUri.TrimEnd(new char[] { '/' });
      string sUri = sBase + '/' + sRelativeUri.TrimStart( new char[] { '/' } );
      m_oUri = new Uri( sUri );
    }

    /// <summary>
    /// Constructor for the Query String object.
    /// </summary>
    public QueryString()
    {
    }

    #endregion

    #region Functions

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      if ( m_oUri != null )
      {
        sb.Append( m_oUri.AbsoluteUri );
      }

      if ( m_oNameValues.Count > 0 )
      {
        sb.Append( "?" );

        for (int i = 0; i < m_oNameValues.AllKeys.Length; i++)
        {
          string sName = m_oNameValues.GetKey(i);
          string sValue = m_oNameValues.Get(i);

          // Names go in unescaped and only values pass through Uri.EscapeDataString, so a=1 and
          // b="x y" render as ?a=1&b=x%20y.
          sb.Append(sName);
          sb.Append("=");
          sb.Append(Uri.EscapeDataString(sValue));

          if ( i < m_oNameValues.AllKeys.Length - 1 )
          {
            sb.Append( "&" );
          }
        }
      }

      return sb.ToString();
    }

    public virtual void AddValue( string sName, string sValue )
    {
      m_oNameValues.Add( sName, sValue );
    }

    #endregion
  }
}
