CREATE TABLE `catreceptoradic_tmp`(
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdCli` int(11) DEFAULT NULL,
  UNIQUE KEY `IdCli` (`IdCli`),
  KEY `IdEmpresa` (`IdEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci