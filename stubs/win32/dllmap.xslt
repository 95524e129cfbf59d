<?xml version="1.0" encoding="utf-8"?>
<!-- Writes <assembly file name>.config for an assembly that P/Invokes Windows system libraries: the content of its
     App.config, if it has one, plus Mono's dllmap entries that send those libraries to libwin32.so (win32.c).
     "i:" matches the name without regard to case; names come with and without ".dll", as the code writes them. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" />
  <xsl:strip-space elements="*" />
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/">
    <xsl:comment> stubs/win32 stands in for the Windows system libraries under Mono: the dllmap entries send them to libwin32.so </xsl:comment>
    <xsl:apply-templates select="node()" />
  </xsl:template>
  <xsl:template match="/configuration">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
      <dllmap dll="i:user32.dll" target="libwin32.so" os="!windows" />
      <dllmap dll="i:user32" target="libwin32.so" os="!windows" />
      <dllmap dll="i:uxtheme.dll" target="libwin32.so" os="!windows" />
      <dllmap dll="i:uxtheme" target="libwin32.so" os="!windows" />
      <dllmap dll="i:wininet.dll" target="libwin32.so" os="!windows" />
      <dllmap dll="i:wininet" target="libwin32.so" os="!windows" />
      <dllmap dll="i:kernel32.dll" target="libwin32.so" os="!windows" />
      <dllmap dll="i:kernel32" target="libwin32.so" os="!windows" />
      <dllmap dll="i:gdi32.dll" target="libwin32.so" os="!windows" />
      <dllmap dll="i:gdi32" target="libwin32.so" os="!windows" />
      <dllmap dll="i:iphlpapi.dll" target="libwin32.so" os="!windows" />
      <dllmap dll="i:iphlpapi" target="libwin32.so" os="!windows" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
