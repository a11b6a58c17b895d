// Names under which the code refers to types that are declared under another name.
global using AnimationType = Pumpkin.AniTyp;
global using HeroAniTyp = Pumpkin.AniTyp;
global using AniEvt = Pumpkin.AnimationEvent;
global using SerDes = Pumpkin.Serializer;
global using Combat = Bootstrap;
global using EnemyAI = Pumpkin.AI;
global using UiHelper = Pumpkin.UiManager;
global using IO = Pumpkin.Crypto;
