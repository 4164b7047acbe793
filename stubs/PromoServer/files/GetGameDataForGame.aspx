<?xml version="1.0" encoding="utf-8"?>
<GameData>
	<GameID>1</GameID>
	<Islive>1</Islive>
	<Name>Example Game</Name>
	<Chartboost>1</Chartboost>
	<Leadbolt>1</Leadbolt>
	<AdmobBanner>1</AdmobBanner>
	<AdmobFullScreen>1</AdmobFullScreen>
	<AlternativeAdsID>0</AlternativeAdsID>
	<AlterAdsName>None</AlterAdsName>
	<BannerID>YOUR_ADMOB_BANNER_ID_ANDROID</BannerID>
	<FullScreenID>YOUR_ADMOB_FULLSCREEN_ID_ANDROID</FullScreenID>
</GameData>
