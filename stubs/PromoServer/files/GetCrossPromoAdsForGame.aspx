<?xml version="1.0" encoding="utf-8"?>
<CrossPromotionInfo>
	<ID>1</ID>
	<AdName>Example Promo</AdName>
	<ProtraitImagePath></ProtraitImagePath>
	<LandscapeImagePath>landscape.png</LandscapeImagePath>
	<SmallImagePath></SmallImagePath>
	<URL>http://promo.example/play</URL>
</CrossPromotionInfo>
