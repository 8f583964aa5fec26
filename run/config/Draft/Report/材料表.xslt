<?xml version="1.0" encoding="utf-8"?>
<!-- The material list: one item a component of the report's material model. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:param name="LengthUnit"/>
  <xsl:param name="DecimalNumber"/>
  <xsl:template match="/">
    <MaterialList>
      <xsl:for-each select="//MaterialComponent">
        <Item>
          <Type><xsl:value-of select="@Type"/></Type>
          <Name><xsl:value-of select="@Name"/></Name>
          <Quantity><xsl:value-of select="@Quantity"/></Quantity>
        </Item>
      </xsl:for-each>
    </MaterialList>
  </xsl:template>
</xsl:stylesheet>
