<?xml version="1.0" encoding="utf-8"?>
<!-- Page of the calls table export (CallExportXML): the headers and the cell rules are put in by the exporter. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:key name="label" match="label" use="@id" />
  <xsl:template match="/export">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <!--insert references here-->
      </head>
      <body>
        <table class="outter">
          <tbody>
            <xsl:for-each select="call">
              <tr>
                <xsl:if test="key('label', @label_id)">
                  <xsl:attribute name="style">background-color:<xsl:value-of select="key('label', @label_id)/@back_color" />;color:<xsl:value-of select="key('label', @label_id)/@fore_color" /></xsl:attribute>
                </xsl:if>
                <!-- insert rules here -->
                <xsl:if test="@call_id">
                  <!-- a recordings export's index (IndexFileWriter): the call's own fields and its files -->
                  <td><xsl:value-of select="@date_time" /></td>
                  <td><xsl:value-of select="@duration" /></td>
                  <td><xsl:value-of select="@abonent1" /></td>
                  <td><xsl:value-of select="@abonent2" /></td>
                  <td><xsl:value-of select="@operator" /></td>
                  <td><xsl:value-of select="@comment" /></td>
                  <td><xsl:for-each select="file"><p><a href="{@href}"><xsl:value-of select="@href" /></a></p></xsl:for-each></td>
                </xsl:if>
              </tr>
              <xsl:if test="calls">
                <tr class="subrows">
                  <td>
                    <table class="inner">
                      <tbody>
                        <xsl:for-each select="calls/call">
                          <tr>
                            <!-- insert rules here -->
                            <xsl:if test="@call_id">
                              <td><xsl:value-of select="@date_time" /></td>
                              <td><xsl:value-of select="@duration" /></td>
                              <td><xsl:value-of select="@abonent1" /></td>
                              <td><xsl:value-of select="@abonent2" /></td>
                              <td><xsl:value-of select="@operator" /></td>
                              <td><xsl:value-of select="@comment" /></td>
                              <td><xsl:for-each select="file"><p><a href="{@href}"><xsl:value-of select="@href" /></a></p></xsl:for-each></td>
                            </xsl:if>
                          </tr>
                        </xsl:for-each>
                      </tbody>
                    </table>
                  </td>
                </tr>
              </xsl:if>
            </xsl:for-each>
          </tbody>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
