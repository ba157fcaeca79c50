global using Model.Client;
